namespace LogCutter
{
    public partial class ExceptionDialog : System.Windows.Forms.Form
    {
        private System.Exception m_Exception = null;
        public ExceptionDialog()
        {
            InitializeComponent();
        }

        public System.Exception Exception
        {
            get { return m_Exception; }
            set { m_Exception = value; DisplayException(); }
        }

        private void DisplayException()
        {
            TxtExceptionText.Text = Core.ObjectExtensions.ToStringOrEmpty(m_Exception);
        }

        private void BtnCopy_Click(object sender, System.EventArgs e)
        {
            try
            {
                System.Windows.Forms.Clipboard.SetText(TxtExceptionText.Text);
            }
            catch (System.Exception exc)
            {
                HandleException(exc);
            }
        }

        private void BtnSave_Click(object sender, System.EventArgs e)
        {
            try
            {
                if (saveFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFileDialog1.FileName, false))
                    {
                        sw.Write(TxtExceptionText.Text);
                    }
                }
            }
            catch (System.Exception exc)
            {
                HandleException(exc);
            }
        }

        private void HandleException(System.Exception ex)
        {
            System.Windows.Forms.MessageBoxOptions options = 0;
            if (RightToLeft == System.Windows.Forms.RightToLeft.Yes)
            {
                options = System.Windows.Forms.MessageBoxOptions.RightAlign | System.Windows.Forms.MessageBoxOptions.RtlReading;
            }
            System.Windows.Forms.MessageBox.Show(this, ex.ToString(), ex.GetType().FullName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, options);
        }

        private void ChkWordWrap_CheckedChanged(object sender, System.EventArgs e)
        {
            TxtExceptionText.WordWrap = ChkWordWrap.Checked;
        }
    }
}

namespace LogCutter
{
    partial class ExceptionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this.BtnCopy = new System.Windows.Forms.Button();
            this.BtnSave = new System.Windows.Forms.Button();
            this.BtnClose = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.TxtExceptionText = new System.Windows.Forms.RichTextBox();
            this.ChkWordWrap = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // BtnCopy
            // 
            this.BtnCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnCopy.Location = new System.Drawing.Point(300, 227);
            this.BtnCopy.Name = "BtnCopy";
            this.BtnCopy.Size = new System.Drawing.Size(75, 23);
            this.BtnCopy.TabIndex = 4;
            this.BtnCopy.Text = "Copy";
            this.BtnCopy.UseVisualStyleBackColor = true;
            this.BtnCopy.Click += new System.EventHandler(this.BtnCopy_Click);
            // 
            // BtnSave
            // 
            this.BtnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnSave.Location = new System.Drawing.Point(381, 227);
            this.BtnSave.Name = "BtnSave";
            this.BtnSave.Size = new System.Drawing.Size(75, 23);
            this.BtnSave.TabIndex = 5;
            this.BtnSave.Text = "Save";
            this.BtnSave.UseVisualStyleBackColor = true;
            this.BtnSave.Click += new System.EventHandler(this.BtnSave_Click);
            // 
            // BtnClose
            // 
            this.BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BtnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.BtnClose.Location = new System.Drawing.Point(462, 227);
            this.BtnClose.Name = "BtnClose";
            this.BtnClose.Size = new System.Drawing.Size(75, 23);
            this.BtnClose.TabIndex = 6;
            this.BtnClose.Text = "Close";
            this.BtnClose.UseVisualStyleBackColor = true;
            // 
            // TxtExceptionText
            // 
            this.TxtExceptionText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtExceptionText.Location = new System.Drawing.Point(12, 12);
            this.TxtExceptionText.Name = "TxtExceptionText";
            this.TxtExceptionText.ReadOnly = true;
            this.TxtExceptionText.Size = new System.Drawing.Size(525, 209);
            this.TxtExceptionText.TabIndex = 0;
            this.TxtExceptionText.Text = "";
            this.TxtExceptionText.WordWrap = false;
            // 
            // ChkWordWrap
            // 
            this.ChkWordWrap.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.ChkWordWrap.AutoSize = true;
            this.ChkWordWrap.Location = new System.Drawing.Point(12, 231);
            this.ChkWordWrap.Name = "ChkWordWrap";
            this.ChkWordWrap.Size = new System.Drawing.Size(81, 17);
            this.ChkWordWrap.TabIndex = 1;
            this.ChkWordWrap.Text = "Word Wrap";
            this.ChkWordWrap.UseVisualStyleBackColor = true;
            this.ChkWordWrap.CheckedChanged += new System.EventHandler(this.ChkWordWrap_CheckedChanged);
            // 
            // ExceptionDialog
            // 
            this.AcceptButton = this.BtnClose;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.BtnClose;
            this.ClientSize = new System.Drawing.Size(549, 262);
            this.Controls.Add(this.ChkWordWrap);
            this.Controls.Add(this.TxtExceptionText);
            this.Controls.Add(this.BtnClose);
            this.Controls.Add(this.BtnSave);
            this.Controls.Add(this.BtnCopy);
            this.Name = "ExceptionDialog";
            this.Text = "ExceptionDialog";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.Windows.Forms.Button BtnCopy;
        private System.Windows.Forms.Button BtnSave;
        private System.Windows.Forms.Button BtnClose;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.RichTextBox TxtExceptionText;
        private System.Windows.Forms.CheckBox ChkWordWrap;
    }
}
