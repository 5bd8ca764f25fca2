namespace LogCutter
{
    partial class AboutForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.BtnClose = new System.Windows.Forms.Button();
            this.BtnCopy = new System.Windows.Forms.Button();
            this.GbVersions = new System.Windows.Forms.GroupBox();
            this.LstVersions = new System.Windows.Forms.ListBox();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.GbReleaseNotes = new System.Windows.Forms.GroupBox();
            this.TxtReleaseNotes = new System.Windows.Forms.RichTextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.ChkWordWrap = new System.Windows.Forms.CheckBox();
            this.GbVersions.SuspendLayout();
            this.GbReleaseNotes.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BtnClose
            // 
            this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.BtnClose.Location = new System.Drawing.Point(333, 5);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 23);
            this.BtnClose.TabIndex = 1;
            this.BtnClose.Text = "Close";
            this.BtnClose.UseVisualStyleBackColor = true;
            this.BtnClose.Click += new System.EventHandler(this.BtnClose_Click);
            // 
            // BtnCopy
            // 
            this.BtnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCopy.Location = new System.Drawing.Point(252, 5);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Size = new System.Drawing.Size(75, 23);
            this.BtnCopy.TabIndex = 2;
            this.BtnCopy.Text = "Copy";
            this.BtnCopy.UseVisualStyleBackColor = true;
            this.BtnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // GbVersions
            // 
            this.GbVersions.Controls.Add(this.LstVersions);
            this.GbVersions.Dock = System.Windows.Forms.DockStyle.Top;
            this.GbVersions.Location = new System.Drawing.Point(0, 0);
            this.GbVersions.Name = "GbVersions";
            this.GbVersions.Size = new System.Drawing.Size(411, 118);
            this.GbVersions.TabIndex = 4;
            this.GbVersions.TabStop = false;
            this.GbVersions.Text = "Versions";
            // 
            // LstVersions
            // 
            this.LstVersions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LstVersions.FormattingEnabled = true;
            this.LstVersions.Location = new System.Drawing.Point(3, 16);
            this.LstVersions.Name = "LstVersions";
            this.LstVersions.Size = new System.Drawing.Size(405, 99);
            this.LstVersions.Sorted = true;
            this.LstVersions.TabIndex = 0;
            // 
            // splitter1
            // 
            this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
            this.splitter1.Location = new System.Drawing.Point(0, 118);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(411, 3);
            this.splitter1.TabIndex = 5;
            this.splitter1.TabStop = false;
            // 
            // GbReleaseNotes
            // 
            this.GbReleaseNotes.Controls.Add(this.TxtReleaseNotes);
            this.GbReleaseNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GbReleaseNotes.Location = new System.Drawing.Point(0, 121);
            this.GbReleaseNotes.Name = "GbReleaseNotes";
            this.GbReleaseNotes.Size = new System.Drawing.Size(411, 140);
            this.GbReleaseNotes.TabIndex = 6;
            this.GbReleaseNotes.TabStop = false;
            this.GbReleaseNotes.Text = "Release Notes";
            // 
            // TxtReleaseNotes
            // 
            this.TxtReleaseNotes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TxtReleaseNotes.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TxtReleaseNotes.Location = new System.Drawing.Point(3, 16);
            this.TxtReleaseNotes.Multiline = true;
            this.TxtReleaseNotes.Name = "TxtReleaseNotes";
            this.TxtReleaseNotes.ReadOnly = true;
            this.TxtReleaseNotes.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Both;
            this.TxtReleaseNotes.Size = new System.Drawing.Size(405, 121);
            this.TxtReleaseNotes.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.ChkWordWrap);
            this.panel1.Controls.Add(this.BtnClose);
            this.panel1.Controls.Add(this.BtnCopy);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 261);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(411, 33);
            this.panel1.TabIndex = 7;
            // 
            // ChkWordWrap
            // 
            this.ChkWordWrap.AutoSize = true;
            this.ChkWordWrap.Checked = true;
            this.ChkWordWrap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ChkWordWrap.Location = new System.Drawing.Point(12, 9);
            this.ChkWordWrap.Name = "ChkWordWrap";
            this.ChkWordWrap.Size = new System.Drawing.Size(81, 17);
            this.ChkWordWrap.TabIndex = 2;
            this.ChkWordWrap.Text = "Word Wrap";
            this.ChkWordWrap.UseVisualStyleBackColor = true;
            this.ChkWordWrap.CheckedChanged += new System.EventHandler(this.ChkWordWrap_CheckedChanged);
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnClose;
            this.ClientSize = new System.Drawing.Size(411, 294);
            this.Controls.Add(this.GbReleaseNotes);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.GbVersions);
            this.Name = "AboutForm";
            this.Text = "AboutForm";
            this.Load += new System.EventHandler(this.AboutForm_Load);
            this.GbVersions.ResumeLayout(false);
            this.GbReleaseNotes.ResumeLayout(false);
            this.GbReleaseNotes.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.Button BtnCopy;
        private System.Windows.Forms.GroupBox GbVersions;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.GroupBox GbReleaseNotes;
        private System.Windows.Forms.RichTextBox TxtReleaseNotes;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox LstVersions;
        private System.Windows.Forms.CheckBox ChkWordWrap;
    }
}
