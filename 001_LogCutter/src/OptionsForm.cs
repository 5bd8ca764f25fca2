/*
 * Shows an Arguments object in a property grid docked above a Close button, which is also the
 * Escape key's button; the grid edits that object in place.
 */
using System;
using System.Windows.Forms;
using LogCutter.Core.Config;

namespace LogCutter
{
    public partial class OptionsForm : Form
    {
        public OptionsForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The settings edited in place by the property grid.
        /// </summary>
        public Arguments Options
        {
            get
            {
                // The cast gives null when nothing is set and throws when the grid holds another
                // type.
                return (Arguments)this.PgOptions.SelectedObject;
            }
            set
            {
                this.PgOptions.SelectedObject = value;
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
