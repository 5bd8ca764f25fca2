using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using LogCutter.Commands;
using LogCutter.Core.Config;
using LogCutter.Core.Engine;
using LogCutter.Core.Search;
using LogCutter.Core.Search.Aggregate;
using LogCutter.Core.Search.Numeric;
using LogCutter.Core.Search.Text;
using LogCutter.Core.Threading;

namespace LogCutter
{
    public partial class MainForm
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.PbProgress = new System.Windows.Forms.ToolStripProgressBar();
            this.LblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.TcArguments = new System.Windows.Forms.TabControl();
            this.TpSavedSearches = new System.Windows.Forms.TabPage();
            this.TpInput = new System.Windows.Forms.TabPage();
            this.LblMaximumFolderDepth = new System.Windows.Forms.Label();
            this.NtxtMaximumFolderDepth = new System.Windows.Forms.NumericUpDown();
            this.LblInputType = new System.Windows.Forms.Label();
            this.CboInputType = new System.Windows.Forms.ComboBox();
            this.CboFileFilterProperty1 = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.CboFileFilterType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ChkPerFolder = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.BtnBrowseInputFolder = new System.Windows.Forms.Button();
            this.CboSortOrder = new System.Windows.Forms.ComboBox();
            this.NtxtFileCountToProcess = new System.Windows.Forms.NumericUpDown();
            this.CboSortDirection = new System.Windows.Forms.ComboBox();
            this.CboFileFilterText = new System.Windows.Forms.ComboBox();
            this.CboInputFolder = new System.Windows.Forms.ComboBox();
            this.LblFileCountToProcess = new System.Windows.Forms.Label();
            this.ChkRecurse = new System.Windows.Forms.CheckBox();
            this.LblFileFilter = new System.Windows.Forms.Label();
            this.TpParsing = new System.Windows.Forms.TabPage();
            this.TxtLineParser2Pattern = new System.Windows.Forms.TextBox();
            this.CboLineParser2Type = new System.Windows.Forms.ComboBox();
            this.LblLineParser2 = new System.Windows.Forms.Label();
            this.TxtLineParser1Pattern = new System.Windows.Forms.TextBox();
            this.CboLineParser1Type = new System.Windows.Forms.ComboBox();
            this.LblLineParser1 = new System.Windows.Forms.Label();
            this.TpMatching = new System.Windows.Forms.TabPage();
            this.ChkLineFilterInvert2 = new System.Windows.Forms.CheckBox();
            this.ChkLineFilterInvert1 = new System.Windows.Forms.CheckBox();
            this.ChkFilter1 = new System.Windows.Forms.CheckBox();
            this.ChkLineFilterCaseSensitive2 = new System.Windows.Forms.CheckBox();
            this.CboLineFilterProperty1 = new System.Windows.Forms.ComboBox();
            this.CboLineFilterText2 = new System.Windows.Forms.ComboBox();
            this.CboLineFilterType2 = new System.Windows.Forms.ComboBox();
            this.CboLineFilterType1 = new System.Windows.Forms.ComboBox();
            this.CboLineFilterProperty2 = new System.Windows.Forms.ComboBox();
            this.ChkLineFilterCaseSensitive1 = new System.Windows.Forms.CheckBox();
            this.ChkFilter2 = new System.Windows.Forms.CheckBox();
            this.CboLineFilterText1 = new System.Windows.Forms.ComboBox();
            this.TpResults = new System.Windows.Forms.TabPage();
            this.ChkInternalResultViewer = new System.Windows.Forms.CheckBox();
            this.BtnRefine = new System.Windows.Forms.Button();
            this.CboOutputFile = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.ChkOpenOutput = new System.Windows.Forms.CheckBox();
            this.NtxtLinesAfterMatch = new System.Windows.Forms.NumericUpDown();
            this.BtnBrowseOutputFile = new System.Windows.Forms.Button();
            this.NtxtLinesBeforeMatch = new System.Windows.Forms.NumericUpDown();
            this.ChkExternalResultViewer = new System.Windows.Forms.CheckBox();
            this.label9 = new System.Windows.Forms.Label();
            this.TpColumns = new System.Windows.Forms.TabPage();
            this.PgColumnProperties = new System.Windows.Forms.PropertyGrid();
            this.LstColumns = new System.Windows.Forms.ListBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MiFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MiFileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MiTools = new System.Windows.Forms.ToolStripMenuItem();
            this.MiToolsCopyAllResults = new System.Windows.Forms.ToolStripMenuItem();
            this.MiToolsCopySelectedResults = new System.Windows.Forms.ToolStripMenuItem();
            this.MiToolsWriteAllResults = new System.Windows.Forms.ToolStripMenuItem();
            this.MiToolsWriteSelectedResults = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MiToolsOptions = new System.Windows.Forms.ToolStripMenuItem();
            this.MiHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MiHelpAbout = new System.Windows.Forms.ToolStripMenuItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ChkUseBasicSettings = new System.Windows.Forms.CheckBox();
            this.BtnSearch = new System.Windows.Forms.Button();
            this.BtnCancel = new System.Windows.Forms.Button();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.LvResults = new System.Windows.Forms.ListView();
            this.ChFilename = new System.Windows.Forms.ColumnHeader();
            this.ChLineNumber = new System.Windows.Forms.ColumnHeader();
            this.ChText = new System.Windows.Forms.ColumnHeader();
            this.TxtSelectedCell = new System.Windows.Forms.TextBox();
            this.splitter2 = new System.Windows.Forms.Splitter();
            this.LblSavedSearchName = new System.Windows.Forms.Label();
            this.CboSavedSearchName = new System.Windows.Forms.ComboBox();
            this.BtnLoadSavedSearch = new System.Windows.Forms.Button();
            this.BtnSaveSavedSearch = new System.Windows.Forms.Button();
            this.statusStrip1.SuspendLayout();
            this.TcArguments.SuspendLayout();
            this.TpSavedSearches.SuspendLayout();
            this.TpInput.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NtxtMaximumFolderDepth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NtxtFileCountToProcess)).BeginInit();
            this.TpParsing.SuspendLayout();
            this.TpMatching.SuspendLayout();
            this.TpResults.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NtxtLinesAfterMatch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NtxtLinesBeforeMatch)).BeginInit();
            this.TpColumns.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.PbProgress,
            this.LblStatus});
            this.statusStrip1.Location = new System.Drawing.Point(0, 372);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(769, 22);
            this.statusStrip1.TabIndex = 9;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // PbProgress
            // 
            this.PbProgress.Name = "PbProgress";
            this.PbProgress.Size = new System.Drawing.Size(100, 16);
            // 
            // LblStatus
            // 
            this.LblStatus.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.LblStatus.Name = "LblStatus";
            this.LblStatus.Size = new System.Drawing.Size(26, 17);
            this.LblStatus.Text = "Idle";
            // 
            // TcArguments
            // 
            this.TcArguments.Controls.Add(this.TpSavedSearches);
            this.TcArguments.Controls.Add(this.TpInput);
            this.TcArguments.Controls.Add(this.TpParsing);
            this.TcArguments.Controls.Add(this.TpMatching);
            this.TcArguments.Controls.Add(this.TpResults);
            this.TcArguments.Controls.Add(this.TpColumns);
            this.TcArguments.Dock = System.Windows.Forms.DockStyle.Top;
            this.TcArguments.Location = new System.Drawing.Point(0, 24);
            this.TcArguments.Name = "TcArguments";
            this.TcArguments.SelectedIndex = 0;
            this.TcArguments.Size = new System.Drawing.Size(769, 111);
            this.TcArguments.TabIndex = 24;
            // 
            // TpSavedSearches
            // 
            this.TpSavedSearches.Controls.Add(this.BtnSaveSavedSearch);
            this.TpSavedSearches.Controls.Add(this.BtnLoadSavedSearch);
            this.TpSavedSearches.Controls.Add(this.CboSavedSearchName);
            this.TpSavedSearches.Controls.Add(this.LblSavedSearchName);
            this.TpSavedSearches.Location = new System.Drawing.Point(4, 22);
            this.TpSavedSearches.Name = "TpSavedSearches";
            this.TpSavedSearches.Padding = new System.Windows.Forms.Padding(3);
            this.TpSavedSearches.Size = new System.Drawing.Size(761, 85);
            this.TpSavedSearches.TabIndex = 0;
            this.TpSavedSearches.Text = "Saved Searches";
            this.TpSavedSearches.UseVisualStyleBackColor = true;
            // 
            // TpInput
            // 
            this.TpInput.Controls.Add(this.LblMaximumFolderDepth);
            this.TpInput.Controls.Add(this.NtxtMaximumFolderDepth);
            this.TpInput.Controls.Add(this.LblInputType);
            this.TpInput.Controls.Add(this.CboInputType);
            this.TpInput.Controls.Add(this.CboFileFilterProperty1);
            this.TpInput.Controls.Add(this.label3);
            this.TpInput.Controls.Add(this.CboFileFilterType);
            this.TpInput.Controls.Add(this.label5);
            this.TpInput.Controls.Add(this.ChkPerFolder);
            this.TpInput.Controls.Add(this.label4);
            this.TpInput.Controls.Add(this.BtnBrowseInputFolder);
            this.TpInput.Controls.Add(this.CboSortOrder);
            this.TpInput.Controls.Add(this.NtxtFileCountToProcess);
            this.TpInput.Controls.Add(this.CboSortDirection);
            this.TpInput.Controls.Add(this.CboFileFilterText);
            this.TpInput.Controls.Add(this.CboInputFolder);
            this.TpInput.Controls.Add(this.LblFileCountToProcess);
            this.TpInput.Controls.Add(this.ChkRecurse);
            this.TpInput.Controls.Add(this.LblFileFilter);
            this.TpInput.Location = new System.Drawing.Point(4, 22);
            this.TpInput.Name = "TpInput";
            this.TpInput.Padding = new System.Windows.Forms.Padding(3);
            this.TpInput.Size = new System.Drawing.Size(872, 85);
            this.TpInput.TabIndex = 1;
            this.TpInput.Text = "Input";
            this.TpInput.UseVisualStyleBackColor = true;
            // 
            // LblMaximumFolderDepth
            // 
            this.LblMaximumFolderDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LblMaximumFolderDepth.AutoSize = true;
            this.LblMaximumFolderDepth.Location = new System.Drawing.Point(701, 33);
            this.LblMaximumFolderDepth.Name = "LblMaximumFolderDepth";
            this.LblMaximumFolderDepth.Size = new System.Drawing.Size(91, 13);
            this.LblMaximumFolderDepth.TabIndex = 18;
            this.LblMaximumFolderDepth.Text = "Max Folder Depth";
            // 
            // NtxtMaximumFolderDepth
            // 
            this.NtxtMaximumFolderDepth.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.NtxtMaximumFolderDepth.Location = new System.Drawing.Point(798, 31);
            this.NtxtMaximumFolderDepth.Name = "NtxtMaximumFolderDepth";
            this.NtxtMaximumFolderDepth.Size = new System.Drawing.Size(65, 20);
            this.NtxtMaximumFolderDepth.TabIndex = 17;
            // 
            // LblInputType
            // 
            this.LblInputType.AutoSize = true;
            this.LblInputType.Location = new System.Drawing.Point(29, 9);
            this.LblInputType.Name = "LblInputType";
            this.LblInputType.Size = new System.Drawing.Size(58, 13);
            this.LblInputType.TabIndex = 16;
            this.LblInputType.Text = "Input Type";
            // 
            // CboInputType
            // 
            this.CboInputType.FormattingEnabled = true;
            this.CboInputType.Location = new System.Drawing.Point(94, 6);
            this.CboInputType.Name = "CboInputType";
            this.CboInputType.Size = new System.Drawing.Size(135, 21);
            this.CboInputType.TabIndex = 15;
            // 
            // CboFileFilterProperty1
            // 
            this.CboFileFilterProperty1.FormattingEnabled = true;
            this.CboFileFilterProperty1.Location = new System.Drawing.Point(94, 33);
            this.CboFileFilterProperty1.Name = "CboFileFilterProperty1";
            this.CboFileFilterProperty1.Size = new System.Drawing.Size(135, 21);
            this.CboFileFilterProperty1.Sorted = true;
            this.CboFileFilterProperty1.TabIndex = 14;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(239, 9);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 13);
            this.label3.TabIndex = 0;
            this.label3.Text = "Path";
            // 
            // CboFileFilterType
            // 
            this.CboFileFilterType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboFileFilterType.FormattingEnabled = true;
            this.CboFileFilterType.Location = new System.Drawing.Point(235, 33);
            this.CboFileFilterType.Name = "CboFileFilterType";
            this.CboFileFilterType.Size = new System.Drawing.Size(172, 21);
            this.CboFileFilterType.Sorted = true;
            this.CboFileFilterType.TabIndex = 13;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(239, 63);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(71, 13);
            this.label5.TabIndex = 7;
            this.label5.Text = "Sort Direction";
            // 
            // ChkPerFolder
            // 
            this.ChkPerFolder.AutoSize = true;
            this.ChkPerFolder.Location = new System.Drawing.Point(705, 62);
            this.ChkPerFolder.Name = "ChkPerFolder";
            this.ChkPerFolder.Size = new System.Drawing.Size(87, 17);
            this.ChkPerFolder.TabIndex = 12;
            this.ChkPerFolder.Text = "Limit / Folder";
            this.ChkPerFolder.UseVisualStyleBackColor = true;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(32, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Sort Order";
            // 
            // BtnBrowseInputFolder
            // 
            this.BtnBrowseInputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnBrowseInputFolder.Location = new System.Drawing.Point(767, 4);
            this.BtnBrowseInputFolder.Name = "BtnBrowseInputFolder";
            this.BtnBrowseInputFolder.Size = new System.Drawing.Size(24, 23);
            this.BtnBrowseInputFolder.TabIndex = 2;
            this.BtnBrowseInputFolder.Text = "...";
            this.BtnBrowseInputFolder.UseVisualStyleBackColor = true;
            // 
            // CboSortOrder
            // 
            this.CboSortOrder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboSortOrder.FormattingEnabled = true;
            this.CboSortOrder.Location = new System.Drawing.Point(94, 60);
            this.CboSortOrder.Name = "CboSortOrder";
            this.CboSortOrder.Size = new System.Drawing.Size(135, 21);
            this.CboSortOrder.Sorted = true;
            this.CboSortOrder.TabIndex = 6;
            // 
            // NtxtFileCountToProcess
            // 
            this.NtxtFileCountToProcess.Location = new System.Drawing.Point(532, 61);
            this.NtxtFileCountToProcess.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.NtxtFileCountToProcess.Minimum = new decimal(new int[] {
            9999,
            0,
            0,
            -2147483648});
            this.NtxtFileCountToProcess.Name = "NtxtFileCountToProcess";
            this.NtxtFileCountToProcess.Size = new System.Drawing.Size(163, 20);
            this.NtxtFileCountToProcess.TabIndex = 10;
            // 
            // CboSortDirection
            // 
            this.CboSortDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboSortDirection.FormattingEnabled = true;
            this.CboSortDirection.Location = new System.Drawing.Point(316, 60);
            this.CboSortDirection.Name = "CboSortDirection";
            this.CboSortDirection.Size = new System.Drawing.Size(91, 21);
            this.CboSortDirection.Sorted = true;
            this.CboSortDirection.TabIndex = 8;
            // 
            // CboFileFilterText
            // 
            this.CboFileFilterText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CboFileFilterText.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CboFileFilterText.FormattingEnabled = true;
            this.CboFileFilterText.Location = new System.Drawing.Point(418, 33);
            this.CboFileFilterText.Name = "CboFileFilterText";
            this.CboFileFilterText.Size = new System.Drawing.Size(277, 21);
            this.CboFileFilterText.TabIndex = 4;
            // 
            // CboInputFolder
            // 
            this.CboInputFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CboInputFolder.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CboInputFolder.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystemDirectories;
            this.CboInputFolder.FormattingEnabled = true;
            this.CboInputFolder.Location = new System.Drawing.Point(274, 6);
            this.CboInputFolder.Name = "CboInputFolder";
            this.CboInputFolder.Size = new System.Drawing.Size(487, 21);
            this.CboInputFolder.TabIndex = 1;
            // 
            // LblFileCountToProcess
            // 
            this.LblFileCountToProcess.AutoSize = true;
            this.LblFileCountToProcess.Location = new System.Drawing.Point(415, 63);
            this.LblFileCountToProcess.Name = "LblFileCountToProcess";
            this.LblFileCountToProcess.Size = new System.Drawing.Size(111, 13);
            this.LblFileCountToProcess.TabIndex = 9;
            this.LblFileCountToProcess.Text = "File Count To Process";
            // 
            // ChkRecurse
            // 
            this.ChkRecurse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkRecurse.AutoSize = true;
            this.ChkRecurse.Location = new System.Drawing.Point(797, 8);
            this.ChkRecurse.Name = "ChkRecurse";
            this.ChkRecurse.Size = new System.Drawing.Size(66, 17);
            this.ChkRecurse.TabIndex = 11;
            this.ChkRecurse.Text = "Recurse";
            this.ChkRecurse.UseVisualStyleBackColor = true;
            // 
            // LblFileFilter
            // 
            this.LblFileFilter.AutoSize = true;
            this.LblFileFilter.Location = new System.Drawing.Point(39, 33);
            this.LblFileFilter.Name = "LblFileFilter";
            this.LblFileFilter.Size = new System.Drawing.Size(48, 13);
            this.LblFileFilter.TabIndex = 3;
            this.LblFileFilter.Text = "File Filter";
            // 
            // TpParsing
            // 
            this.TpParsing.Controls.Add(this.TxtLineParser2Pattern);
            this.TpParsing.Controls.Add(this.CboLineParser2Type);
            this.TpParsing.Controls.Add(this.LblLineParser2);
            this.TpParsing.Controls.Add(this.TxtLineParser1Pattern);
            this.TpParsing.Controls.Add(this.CboLineParser1Type);
            this.TpParsing.Controls.Add(this.LblLineParser1);
            this.TpParsing.Location = new System.Drawing.Point(4, 22);
            this.TpParsing.Name = "TpParsing";
            this.TpParsing.Padding = new System.Windows.Forms.Padding(3);
            this.TpParsing.Size = new System.Drawing.Size(872, 85);
            this.TpParsing.TabIndex = 4;
            this.TpParsing.Text = "Parsing";
            this.TpParsing.UseVisualStyleBackColor = true;
            // 
            // TxtLineParser2Pattern
            // 
            this.TxtLineParser2Pattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtLineParser2Pattern.Location = new System.Drawing.Point(239, 33);
            this.TxtLineParser2Pattern.Name = "TxtLineParser2Pattern";
            this.TxtLineParser2Pattern.Size = new System.Drawing.Size(625, 20);
            this.TxtLineParser2Pattern.TabIndex = 21;
            // 
            // CboLineParser2Type
            // 
            this.CboLineParser2Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboLineParser2Type.FormattingEnabled = true;
            this.CboLineParser2Type.Location = new System.Drawing.Point(98, 33);
            this.CboLineParser2Type.Name = "CboLineParser2Type";
            this.CboLineParser2Type.Size = new System.Drawing.Size(135, 21);
            this.CboLineParser2Type.TabIndex = 20;
            // 
            // LblLineParser2
            // 
            this.LblLineParser2.AutoSize = true;
            this.LblLineParser2.Location = new System.Drawing.Point(23, 36);
            this.LblLineParser2.Name = "LblLineParser2";
            this.LblLineParser2.Size = new System.Drawing.Size(69, 13);
            this.LblLineParser2.TabIndex = 19;
            this.LblLineParser2.Text = "Line Parser 2";
            // 
            // TxtLineParser1Pattern
            // 
            this.TxtLineParser1Pattern.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtLineParser1Pattern.Location = new System.Drawing.Point(239, 6);
            this.TxtLineParser1Pattern.Name = "TxtLineParser1Pattern";
            this.TxtLineParser1Pattern.Size = new System.Drawing.Size(625, 20);
            this.TxtLineParser1Pattern.TabIndex = 18;
            // 
            // CboLineParser1Type
            // 
            this.CboLineParser1Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboLineParser1Type.FormattingEnabled = true;
            this.CboLineParser1Type.Location = new System.Drawing.Point(98, 6);
            this.CboLineParser1Type.Name = "CboLineParser1Type";
            this.CboLineParser1Type.Size = new System.Drawing.Size(135, 21);
            this.CboLineParser1Type.TabIndex = 17;
            // 
            // LblLineParser1
            // 
            this.LblLineParser1.AutoSize = true;
            this.LblLineParser1.Location = new System.Drawing.Point(23, 9);
            this.LblLineParser1.Name = "LblLineParser1";
            this.LblLineParser1.Size = new System.Drawing.Size(69, 13);
            this.LblLineParser1.TabIndex = 16;
            this.LblLineParser1.Text = "Line Parser 1";
            // 
            // TpMatching
            // 
            this.TpMatching.Controls.Add(this.ChkLineFilterInvert2);
            this.TpMatching.Controls.Add(this.ChkLineFilterInvert1);
            this.TpMatching.Controls.Add(this.ChkFilter1);
            this.TpMatching.Controls.Add(this.ChkLineFilterCaseSensitive2);
            this.TpMatching.Controls.Add(this.CboLineFilterProperty1);
            this.TpMatching.Controls.Add(this.CboLineFilterText2);
            this.TpMatching.Controls.Add(this.CboLineFilterType2);
            this.TpMatching.Controls.Add(this.CboLineFilterType1);
            this.TpMatching.Controls.Add(this.CboLineFilterProperty2);
            this.TpMatching.Controls.Add(this.ChkLineFilterCaseSensitive1);
            this.TpMatching.Controls.Add(this.ChkFilter2);
            this.TpMatching.Controls.Add(this.CboLineFilterText1);
            this.TpMatching.Location = new System.Drawing.Point(4, 22);
            this.TpMatching.Name = "TpMatching";
            this.TpMatching.Padding = new System.Windows.Forms.Padding(3);
            this.TpMatching.Size = new System.Drawing.Size(872, 85);
            this.TpMatching.TabIndex = 2;
            this.TpMatching.Text = "Matching";
            this.TpMatching.UseVisualStyleBackColor = true;
            // 
            // ChkLineFilterInvert2
            // 
            this.ChkLineFilterInvert2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkLineFilterInvert2.AutoSize = true;
            this.ChkLineFilterInvert2.Location = new System.Drawing.Point(709, 35);
            this.ChkLineFilterInvert2.Name = "ChkLineFilterInvert2";
            this.ChkLineFilterInvert2.Size = new System.Drawing.Size(53, 17);
            this.ChkLineFilterInvert2.TabIndex = 10;
            this.ChkLineFilterInvert2.Text = "Invert";
            this.ChkLineFilterInvert2.UseVisualStyleBackColor = true;
            // 
            // ChkLineFilterInvert1
            // 
            this.ChkLineFilterInvert1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkLineFilterInvert1.AutoSize = true;
            this.ChkLineFilterInvert1.Location = new System.Drawing.Point(710, 8);
            this.ChkLineFilterInvert1.Name = "ChkLineFilterInvert1";
            this.ChkLineFilterInvert1.Size = new System.Drawing.Size(53, 17);
            this.ChkLineFilterInvert1.TabIndex = 4;
            this.ChkLineFilterInvert1.Text = "Invert";
            this.ChkLineFilterInvert1.UseVisualStyleBackColor = true;
            // 
            // ChkFilter1
            // 
            this.ChkFilter1.AutoSize = true;
            this.ChkFilter1.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ChkFilter1.Location = new System.Drawing.Point(35, 8);
            this.ChkFilter1.Name = "ChkFilter1";
            this.ChkFilter1.Size = new System.Drawing.Size(57, 17);
            this.ChkFilter1.TabIndex = 0;
            this.ChkFilter1.Text = "Filter 1";
            this.ChkFilter1.UseVisualStyleBackColor = true;
            // 
            // ChkLineFilterCaseSensitive2
            // 
            this.ChkLineFilterCaseSensitive2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkLineFilterCaseSensitive2.AutoSize = true;
            this.ChkLineFilterCaseSensitive2.Enabled = false;
            this.ChkLineFilterCaseSensitive2.Location = new System.Drawing.Point(768, 34);
            this.ChkLineFilterCaseSensitive2.Name = "ChkLineFilterCaseSensitive2";
            this.ChkLineFilterCaseSensitive2.Size = new System.Drawing.Size(96, 17);
            this.ChkLineFilterCaseSensitive2.TabIndex = 11;
            this.ChkLineFilterCaseSensitive2.Text = "Case Sensitive";
            this.ChkLineFilterCaseSensitive2.UseVisualStyleBackColor = true;
            // 
            // CboLineFilterProperty1
            // 
            this.CboLineFilterProperty1.FormattingEnabled = true;
            this.CboLineFilterProperty1.Location = new System.Drawing.Point(98, 6);
            this.CboLineFilterProperty1.Name = "CboLineFilterProperty1";
            this.CboLineFilterProperty1.Size = new System.Drawing.Size(135, 21);
            this.CboLineFilterProperty1.Sorted = true;
            this.CboLineFilterProperty1.TabIndex = 1;
            // 
            // CboLineFilterText2
            // 
            this.CboLineFilterText2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CboLineFilterText2.Enabled = false;
            this.CboLineFilterText2.FormattingEnabled = true;
            this.CboLineFilterText2.Location = new System.Drawing.Point(380, 33);
            this.CboLineFilterText2.Name = "CboLineFilterText2";
            this.CboLineFilterText2.Size = new System.Drawing.Size(324, 21);
            this.CboLineFilterText2.TabIndex = 9;
            // 
            // CboLineFilterType2
            // 
            this.CboLineFilterType2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboLineFilterType2.Enabled = false;
            this.CboLineFilterType2.FormattingEnabled = true;
            this.CboLineFilterType2.Location = new System.Drawing.Point(239, 32);
            this.CboLineFilterType2.Name = "CboLineFilterType2";
            this.CboLineFilterType2.Size = new System.Drawing.Size(135, 21);
            this.CboLineFilterType2.Sorted = true;
            this.CboLineFilterType2.TabIndex = 8;
            // 
            // CboLineFilterType1
            // 
            this.CboLineFilterType1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CboLineFilterType1.FormattingEnabled = true;
            this.CboLineFilterType1.Location = new System.Drawing.Point(239, 6);
            this.CboLineFilterType1.Name = "CboLineFilterType1";
            this.CboLineFilterType1.Size = new System.Drawing.Size(135, 21);
            this.CboLineFilterType1.Sorted = true;
            this.CboLineFilterType1.TabIndex = 2;
            // 
            // CboLineFilterProperty2
            // 
            this.CboLineFilterProperty2.Enabled = false;
            this.CboLineFilterProperty2.FormattingEnabled = true;
            this.CboLineFilterProperty2.Location = new System.Drawing.Point(98, 33);
            this.CboLineFilterProperty2.Name = "CboLineFilterProperty2";
            this.CboLineFilterProperty2.Size = new System.Drawing.Size(135, 21);
            this.CboLineFilterProperty2.Sorted = true;
            this.CboLineFilterProperty2.TabIndex = 7;
            // 
            // ChkLineFilterCaseSensitive1
            // 
            this.ChkLineFilterCaseSensitive1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkLineFilterCaseSensitive1.AutoSize = true;
            this.ChkLineFilterCaseSensitive1.Location = new System.Drawing.Point(769, 8);
            this.ChkLineFilterCaseSensitive1.Name = "ChkLineFilterCaseSensitive1";
            this.ChkLineFilterCaseSensitive1.Size = new System.Drawing.Size(96, 17);
            this.ChkLineFilterCaseSensitive1.TabIndex = 5;
            this.ChkLineFilterCaseSensitive1.Text = "Case Sensitive";
            this.ChkLineFilterCaseSensitive1.UseVisualStyleBackColor = true;
            // 
            // ChkFilter2
            // 
            this.ChkFilter2.AutoSize = true;
            this.ChkFilter2.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ChkFilter2.Location = new System.Drawing.Point(35, 35);
            this.ChkFilter2.Name = "ChkFilter2";
            this.ChkFilter2.Size = new System.Drawing.Size(57, 17);
            this.ChkFilter2.TabIndex = 6;
            this.ChkFilter2.Text = "Filter 2";
            this.ChkFilter2.UseVisualStyleBackColor = true;
            // 
            // CboLineFilterText1
            // 
            this.CboLineFilterText1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CboLineFilterText1.FormattingEnabled = true;
            this.CboLineFilterText1.Location = new System.Drawing.Point(380, 6);
            this.CboLineFilterText1.Name = "CboLineFilterText1";
            this.CboLineFilterText1.Size = new System.Drawing.Size(324, 21);
            this.CboLineFilterText1.TabIndex = 3;
            // 
            // TpResults
            // 
            this.TpResults.Controls.Add(this.ChkInternalResultViewer);
            this.TpResults.Controls.Add(this.BtnRefine);
            this.TpResults.Controls.Add(this.CboOutputFile);
            this.TpResults.Controls.Add(this.label8);
            this.TpResults.Controls.Add(this.ChkOpenOutput);
            this.TpResults.Controls.Add(this.NtxtLinesAfterMatch);
            this.TpResults.Controls.Add(this.BtnBrowseOutputFile);
            this.TpResults.Controls.Add(this.NtxtLinesBeforeMatch);
            this.TpResults.Controls.Add(this.ChkExternalResultViewer);
            this.TpResults.Controls.Add(this.label9);
            this.TpResults.Location = new System.Drawing.Point(4, 22);
            this.TpResults.Name = "TpResults";
            this.TpResults.Padding = new System.Windows.Forms.Padding(3);
            this.TpResults.Size = new System.Drawing.Size(872, 85);
            this.TpResults.TabIndex = 3;
            this.TpResults.Text = "Results";
            this.TpResults.UseVisualStyleBackColor = true;
            // 
            // ChkInternalResultViewer
            // 
            this.ChkInternalResultViewer.AutoSize = true;
            this.ChkInternalResultViewer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ChkInternalResultViewer.Location = new System.Drawing.Point(22, 34);
            this.ChkInternalResultViewer.Name = "ChkInternalResultViewer";
            this.ChkInternalResultViewer.Size = new System.Drawing.Size(96, 17);
            this.ChkInternalResultViewer.TabIndex = 10;
            this.ChkInternalResultViewer.Text = "Internal Viewer";
            this.ChkInternalResultViewer.UseVisualStyleBackColor = true;
            // 
            // BtnRefine
            // 
            this.BtnRefine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnRefine.Location = new System.Drawing.Point(661, 30);
            this.BtnRefine.Name = "BtnRefine";
            this.BtnRefine.Size = new System.Drawing.Size(75, 23);
            this.BtnRefine.TabIndex = 9;
            this.BtnRefine.Text = "Refine";
            this.BtnRefine.UseVisualStyleBackColor = true;
            // 
            // CboOutputFile
            // 
            this.CboOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CboOutputFile.FormattingEnabled = true;
            this.CboOutputFile.Location = new System.Drawing.Point(124, 6);
            this.CboOutputFile.Name = "CboOutputFile";
            this.CboOutputFile.Size = new System.Drawing.Size(612, 21);
            this.CboOutputFile.TabIndex = 1;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(354, 35);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(90, 13);
            this.label8.TabIndex = 8;
            this.label8.Text = "Lines After Match";
            // 
            // ChkOpenOutput
            // 
            this.ChkOpenOutput.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ChkOpenOutput.AutoSize = true;
            this.ChkOpenOutput.Checked = true;
            this.ChkOpenOutput.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkOpenOutput.Location = new System.Drawing.Point(772, 8);
            this.ChkOpenOutput.Name = "ChkOpenOutput";
            this.ChkOpenOutput.Size = new System.Drawing.Size(87, 17);
            this.ChkOpenOutput.TabIndex = 4;
            this.ChkOpenOutput.Text = "Open Output";
            this.ChkOpenOutput.UseVisualStyleBackColor = true;
            // 
            // NtxtLinesAfterMatch
            // 
            this.NtxtLinesAfterMatch.Location = new System.Drawing.Point(450, 33);
            this.NtxtLinesAfterMatch.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NtxtLinesAfterMatch.Name = "NtxtLinesAfterMatch";
            this.NtxtLinesAfterMatch.Size = new System.Drawing.Size(120, 20);
            this.NtxtLinesAfterMatch.TabIndex = 7;
            // 
            // BtnBrowseOutputFile
            // 
            this.BtnBrowseOutputFile.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnBrowseOutputFile.Location = new System.Drawing.Point(742, 4);
            this.BtnBrowseOutputFile.Name = "BtnBrowseOutputFile";
            this.BtnBrowseOutputFile.Size = new System.Drawing.Size(24, 23);
            this.BtnBrowseOutputFile.TabIndex = 2;
            this.BtnBrowseOutputFile.Text = "...";
            this.BtnBrowseOutputFile.UseVisualStyleBackColor = true;
            // 
            // NtxtLinesBeforeMatch
            // 
            this.NtxtLinesBeforeMatch.Location = new System.Drawing.Point(228, 33);
            this.NtxtLinesBeforeMatch.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.NtxtLinesBeforeMatch.Name = "NtxtLinesBeforeMatch";
            this.NtxtLinesBeforeMatch.Size = new System.Drawing.Size(120, 20);
            this.NtxtLinesBeforeMatch.TabIndex = 6;
            // 
            // ChkExternalResultViewer
            // 
            this.ChkExternalResultViewer.AutoSize = true;
            this.ChkExternalResultViewer.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.ChkExternalResultViewer.Location = new System.Drawing.Point(19, 8);
            this.ChkExternalResultViewer.Name = "ChkExternalResultViewer";
            this.ChkExternalResultViewer.Size = new System.Drawing.Size(99, 17);
            this.ChkExternalResultViewer.TabIndex = 0;
            this.ChkExternalResultViewer.Text = "External Viewer";
            this.ChkExternalResultViewer.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(123, 35);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(99, 13);
            this.label9.TabIndex = 5;
            this.label9.Text = "Lines Before Match";
            // 
            // TpColumns
            // 
            this.TpColumns.Controls.Add(this.PgColumnProperties);
            this.TpColumns.Controls.Add(this.LstColumns);
            this.TpColumns.Location = new System.Drawing.Point(4, 22);
            this.TpColumns.Name = "TpColumns";
            this.TpColumns.Padding = new System.Windows.Forms.Padding(3);
            this.TpColumns.Size = new System.Drawing.Size(872, 85);
            this.TpColumns.TabIndex = 5;
            this.TpColumns.Text = "Columns";
            this.TpColumns.UseVisualStyleBackColor = true;
            // 
            // PgColumnProperties
            // 
            this.PgColumnProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PgColumnProperties.Location = new System.Drawing.Point(258, 6);
            this.PgColumnProperties.Name = "PgColumnProperties";
            this.PgColumnProperties.PropertySort = System.Windows.Forms.PropertySort.Alphabetical;
            this.PgColumnProperties.Size = new System.Drawing.Size(608, 69);
            this.PgColumnProperties.TabIndex = 1;
            this.PgColumnProperties.ToolbarVisible = false;
            // 
            // LstColumns
            // 
            this.LstColumns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.LstColumns.FormattingEnabled = true;
            this.LstColumns.Location = new System.Drawing.Point(8, 6);
            this.LstColumns.Name = "LstColumns";
            this.LstColumns.Size = new System.Drawing.Size(244, 69);
            this.LstColumns.TabIndex = 0;
            this.LstColumns.SelectedValueChanged += new System.EventHandler(this.LstColumns_SelectedValueChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MiFile,
            this.MiTools,
            this.MiHelp});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(769, 24);
            this.menuStrip1.TabIndex = 25;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MiFile
            // 
            this.MiFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MiFileExit});
            this.MiFile.Name = "MiFile";
            this.MiFile.Size = new System.Drawing.Size(37, 20);
            this.MiFile.Text = "File";
            // 
            // MiFileExit
            // 
            this.MiFileExit.Name = "MiFileExit";
            this.MiFileExit.Size = new System.Drawing.Size(92, 22);
            this.MiFileExit.Text = "Exit";
            // 
            // MiTools
            // 
            this.MiTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MiToolsCopyAllResults,
            this.MiToolsCopySelectedResults,
            this.MiToolsWriteAllResults,
            this.MiToolsWriteSelectedResults,
            this.toolStripSeparator1,
            this.MiToolsOptions});
            this.MiTools.Name = "MiTools";
            this.MiTools.Size = new System.Drawing.Size(48, 20);
            this.MiTools.Text = "Tools";
            // 
            // MiToolsCopyAllResults
            // 
            this.MiToolsCopyAllResults.Name = "MiToolsCopyAllResults";
            this.MiToolsCopyAllResults.Size = new System.Drawing.Size(198, 22);
            this.MiToolsCopyAllResults.Text = "Copy All Results";
            // 
            // MiToolsCopySelectedResults
            // 
            this.MiToolsCopySelectedResults.Name = "MiToolsCopySelectedResults";
            this.MiToolsCopySelectedResults.Size = new System.Drawing.Size(198, 22);
            this.MiToolsCopySelectedResults.Text = "Copy Selected Results";
            // 
            // MiToolsWriteAllResults
            // 
            this.MiToolsWriteAllResults.Name = "MiToolsWriteAllResults";
            this.MiToolsWriteAllResults.Size = new System.Drawing.Size(198, 22);
            this.MiToolsWriteAllResults.Text = "Write All Results...";
            // 
            // MiToolsWriteSelectedResults
            // 
            this.MiToolsWriteSelectedResults.Name = "MiToolsWriteSelectedResults";
            this.MiToolsWriteSelectedResults.Size = new System.Drawing.Size(198, 22);
            this.MiToolsWriteSelectedResults.Text = "Write Selected Results...";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(195, 6);
            // 
            // MiToolsOptions
            // 
            this.MiToolsOptions.Name = "MiToolsOptions";
            this.MiToolsOptions.Size = new System.Drawing.Size(198, 22);
            this.MiToolsOptions.Text = "Options...";
            // 
            // MiHelp
            // 
            this.MiHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MiHelpAbout});
            this.MiHelp.Name = "MiHelp";
            this.MiHelp.Size = new System.Drawing.Size(44, 20);
            this.MiHelp.Text = "Help";
            // 
            // MiHelpAbout
            // 
            this.MiHelpAbout.Name = "MiHelpAbout";
            this.MiHelpAbout.Size = new System.Drawing.Size(116, 22);
            this.MiHelpAbout.Text = "About...";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ChkUseBasicSettings);
            this.panel1.Controls.Add(this.BtnSearch);
            this.panel1.Controls.Add(this.BtnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 138);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(769, 29);
            this.panel1.TabIndex = 26;
            // 
            // ChkUseBasicSettings
            // 
            this.ChkUseBasicSettings.AutoSize = true;
            this.ChkUseBasicSettings.Location = new System.Drawing.Point(12, 7);
            this.ChkUseBasicSettings.Name = "ChkUseBasicSettings";
            this.ChkUseBasicSettings.Size = new System.Drawing.Size(115, 17);
            this.ChkUseBasicSettings.TabIndex = 15;
            this.ChkUseBasicSettings.Text = "Use Basic Settings";
            this.ChkUseBasicSettings.UseVisualStyleBackColor = true;
            // 
            // BtnSearch
            // 
            this.BtnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSearch.Location = new System.Drawing.Point(610, 3);
            this.BtnSearch.Name = "BtnSearch";
            this.BtnSearch.Size = new System.Drawing.Size(75, 23);
            this.BtnSearch.TabIndex = 13;
            this.BtnSearch.Text = "Search";
            this.BtnSearch.UseVisualStyleBackColor = true;
            // 
            // BtnCancel
            // 
            this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnCancel.Enabled = false;
            this.BtnCancel.Location = new System.Drawing.Point(691, 3);
            this.BtnCancel.Name = "BtnCancel";
            this.BtnCancel.Size = new System.Drawing.Size(69, 23);
            this.BtnCancel.TabIndex = 14;
            this.BtnCancel.Text = "Cancel";
            this.BtnCancel.UseVisualStyleBackColor = true;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 135);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(769, 3);
            this.splitter1.TabIndex = 28;
            this.splitter1.TabStop = false;
            // 
            // LvResults
            // 
            this.LvResults.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.ChFilename,
            this.ChLineNumber,
            this.ChText});
            this.LvResults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LvResults.FullRowSelect = true;
            this.LvResults.HideSelection = false;
            this.LvResults.Location = new System.Drawing.Point(0, 167);
            this.LvResults.Name = "LvResults";
            this.LvResults.Size = new System.Drawing.Size(769, 182);
            this.LvResults.TabIndex = 30;
            this.LvResults.UseCompatibleStateImageBehavior = false;
            this.LvResults.View = System.Windows.Forms.View.Details;
            this.LvResults.VirtualMode = true;
            this.LvResults.MouseClick += new System.Windows.Forms.MouseEventHandler(this.LvResults_MouseClick);
            // 
            // ChFilename
            // 
            this.ChFilename.Text = "Filename";
            // 
            // ChLineNumber
            // 
            this.ChLineNumber.Text = "Line #";
            // 
            // ChText
            // 
            this.ChText.Text = "Text";
            // 
            // TxtSelectedCell
            // 
            this.TxtSelectedCell.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.TxtSelectedCell.Location = new System.Drawing.Point(0, 352);
            this.TxtSelectedCell.Multiline = true;
            this.TxtSelectedCell.Name = "TxtSelectedCell";
            this.TxtSelectedCell.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.TxtSelectedCell.Size = new System.Drawing.Size(769, 20);
            this.TxtSelectedCell.TabIndex = 31;
            // 
            // splitter2
            // 
            this.splitter2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitter2.Location = new System.Drawing.Point(0, 349);
            this.splitter2.Name = "splitter2";
            this.splitter2.Size = new System.Drawing.Size(769, 3);
            this.splitter2.TabIndex = 32;
            this.splitter2.TabStop = false;
            // 
            // LblSavedSearchName
            // 
            this.LblSavedSearchName.AutoSize = true;
            this.LblSavedSearchName.Location = new System.Drawing.Point(8, 9);
            this.LblSavedSearchName.Name = "LblSavedSearchName";
            this.LblSavedSearchName.Size = new System.Drawing.Size(35, 13);
            this.LblSavedSearchName.TabIndex = 0;
            this.LblSavedSearchName.Text = "Name";
            // 
            // CboSavedSearchName
            // 
            this.CboSavedSearchName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CboSavedSearchName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.CboSavedSearchName.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.FileSystem;
            this.CboSavedSearchName.FormattingEnabled = true;
            this.CboSavedSearchName.Location = new System.Drawing.Point(49, 6);
            this.CboSavedSearchName.Name = "CboSavedSearchName";
            this.CboSavedSearchName.Size = new System.Drawing.Size(551, 21);
            this.CboSavedSearchName.Sorted = true;
            this.CboSavedSearchName.TabIndex = 1;
            // 
            // BtnLoadSavedSearch
            // 
            this.BtnLoadSavedSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnLoadSavedSearch.Location = new System.Drawing.Point(606, 4);
            this.BtnLoadSavedSearch.Name = "BtnLoadSavedSearch";
            this.BtnLoadSavedSearch.Size = new System.Drawing.Size(75, 23);
            this.BtnLoadSavedSearch.TabIndex = 2;
            this.BtnLoadSavedSearch.Text = "Load";
            this.BtnLoadSavedSearch.UseVisualStyleBackColor = true;
            // 
            // BtnSaveSavedSearch
            // 
            this.BtnSaveSavedSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSaveSavedSearch.Location = new System.Drawing.Point(683, 4);
            this.BtnSaveSavedSearch.Name = "BtnSaveSavedSearch";
            this.BtnSaveSavedSearch.Size = new System.Drawing.Size(75, 23);
            this.BtnSaveSavedSearch.TabIndex = 3;
            this.BtnSaveSavedSearch.Text = "Save";
            this.BtnSaveSavedSearch.UseVisualStyleBackColor = true;
            // 
            // MainForm
            // 
            this.AcceptButton = this.BtnSearch;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnCancel;
            this.ClientSize = new System.Drawing.Size(769, 394);
            this.Controls.Add(this.LvResults);
            this.Controls.Add(this.splitter2);
            this.Controls.Add(this.TxtSelectedCell);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.TcArguments);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.Text = "LogCutter";
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.TcArguments.ResumeLayout(false);
            this.TpSavedSearches.ResumeLayout(false);
            this.TpSavedSearches.PerformLayout();
            this.TpInput.ResumeLayout(false);
            this.TpInput.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NtxtMaximumFolderDepth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NtxtFileCountToProcess)).EndInit();
            this.TpParsing.ResumeLayout(false);
            this.TpParsing.PerformLayout();
            this.TpMatching.ResumeLayout(false);
            this.TpMatching.PerformLayout();
            this.TpResults.ResumeLayout(false);
            this.TpResults.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NtxtLinesAfterMatch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NtxtLinesBeforeMatch)).EndInit();
            this.TpColumns.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        internal ToolStripProgressBar PbProgress;
        internal ToolStripStatusLabel LblStatus;
        private StatusStrip statusStrip1;
        private TabControl TcArguments;
        private TabPage TpSavedSearches;
        private TabPage TpInput;
        internal ComboBox CboFileFilterType;
        internal CheckBox ChkPerFolder;
        private Button BtnBrowseInputFolder;
        internal NumericUpDown NtxtFileCountToProcess;
        internal ComboBox CboFileFilterText;
        private Label LblFileCountToProcess;
        private Label LblFileFilter;
        internal CheckBox ChkRecurse;
        private Label label3;
        internal ComboBox CboInputFolder;
        internal ComboBox CboSortDirection;
        internal ComboBox CboSortOrder;
        private Label label4;
        private Label label5;
        private TabPage TpMatching;
        internal ComboBox CboLineFilterText2;
        internal ComboBox CboLineFilterType2;
        internal ComboBox CboLineFilterProperty2;
        internal CheckBox ChkFilter2;
        internal ComboBox CboLineFilterText1;
        internal CheckBox ChkLineFilterCaseSensitive1;
        internal ComboBox CboLineFilterType1;
        private TabPage TpResults;
        private Label label8;
        internal NumericUpDown NtxtLinesAfterMatch;
        internal NumericUpDown NtxtLinesBeforeMatch;
        private Label label9;
        internal CheckBox ChkExternalResultViewer;
        internal ComboBox CboOutputFile;
        private Button BtnBrowseOutputFile;
        internal CheckBox ChkOpenOutput;
        private Button BtnRefine;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem MiFile;
        private Panel panel1;
        internal Button BtnSearch;
        internal Button BtnCancel;
        private ToolStripMenuItem MiFileExit;
        private ToolStripMenuItem MiTools;
        private ToolStripMenuItem MiToolsOptions;
        private ToolStripMenuItem MiHelp;
        private ToolStripMenuItem MiHelpAbout;
        private Splitter splitter1;
        private TabPage TpParsing;
        public ComboBox CboLineParser1Type;
        private Label LblLineParser1;
        internal ComboBox CboLineFilterProperty1;
        internal CheckBox ChkLineFilterCaseSensitive2;
        private TabPage TpColumns;
        private PropertyGrid PgColumnProperties;
        public ListBox LstColumns;
        public ListView LvResults;
        private ColumnHeader ChFilename;
        private ColumnHeader ChLineNumber;
        private ColumnHeader ChText;
        private TextBox TxtSelectedCell;
        private Splitter splitter2;
        public CheckBox ChkUseBasicSettings;
        private TextBox TxtLineParser1Pattern;
        private TextBox TxtLineParser2Pattern;
        private Label LblLineParser2;
        public ComboBox CboLineParser2Type;
        internal CheckBox ChkFilter1;
        internal ComboBox CboFileFilterProperty1;
        public ComboBox CboInputType;
        private Label LblInputType;
        internal CheckBox ChkLineFilterInvert2;
        internal CheckBox ChkLineFilterInvert1;
        public CheckBox ChkInternalResultViewer;
        private ToolStripMenuItem MiToolsCopyAllResults;
        private ToolStripMenuItem MiToolsWriteAllResults;
        private ToolStripMenuItem MiToolsWriteSelectedResults;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem MiToolsCopySelectedResults;
        private Label LblMaximumFolderDepth;
        private NumericUpDown NtxtMaximumFolderDepth;
        private Button BtnSaveSavedSearch;
        private Button BtnLoadSavedSearch;
        private Label LblSavedSearchName;
        public ComboBox CboSavedSearchName;
    }
}
