/*
 * Lists the loaded assemblies and shows release notes read from an embedded resource when the form
 * loads; a failure in either step puts the exception text in the notes box instead. Copy puts each
 * listed assembly's full name on the clipboard, and the check box turns word wrap of the notes on
 * or off.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace LogCutter
{
    public partial class AboutForm : Form
    {
        public AboutForm()
        {
            InitializeComponent();
        }

        private void AboutForm_Load(object sender, EventArgs e)
        {
            try
            {
                LoadAssemblyVersions();
                LoadReleaseNotes();

                // Runs only after both loads succeed, so a failure leaves the designer's group
                // title.
                this.GbVersions.Text = string.Format("Versions (current: {0})", Assembly.GetEntryAssembly().GetName().Version);
            }
            catch (Exception ex)
            {
                this.TxtReleaseNotes.Text = ex.ToString();
            }
        }

        private void LoadAssemblyVersions()
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                // Skips assemblies whose manifest module has a runtime type in
                // System.Reflection.Emit.
                if (assembly.ManifestModule.GetType().Namespace != "System.Reflection.Emit")
                {
                    // Items are Assembly objects, so the sorted list shows their ToString text and
                    // BtnCopy_Click can cast them back.
                    this.LstVersions.Items.Add(assembly);
                }
            }
        }

        private void LoadReleaseNotes()
        {
            string releaseNotes;
            const string ResourceFile = "LogCutter.ReleaseNotes.txt";

            using (Stream resource = Assembly.GetExecutingAssembly().GetManifestResourceStream(ResourceFile))
            {
                // A missing resource gives null rather than an exception, so a fixed message is
                // shown.
                if (resource == null)
                {
                    releaseNotes = "No release notes found";
                }
                else
                {
                    using (StreamReader reader = new StreamReader(resource))
                    {
                        releaseNotes = reader.ReadToEnd();
                    }
                }
            }

            this.TxtReleaseNotes.Text = releaseNotes;
        }

        private void BtnCopy_Click(object sender, EventArgs e)
        {
            StringBuilder txt = new StringBuilder();
            txt.AppendLine("Assembly Versions");
            foreach (Assembly assembly in this.LstVersions.Items)
            {
                txt.AppendLine("\t" + assembly.FullName);
            }

            Clipboard.SetText(txt.ToString());
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ChkWordWrap_CheckedChanged(object sender, EventArgs e)
        {
            this.TxtReleaseNotes.WordWrap = this.ChkWordWrap.Checked;
        }
    }
}
