/*
 * Update notice dialog. The constructor shows both version strings and puts Program.getWebsite's
 * text in the link, clicking the link starts that same address, and OK closes the dialog.
 */
using System.Diagnostics;
using System.Windows.Forms;

namespace SDMReader
{
    public partial class UpdateBox : Form
    {
        public UpdateBox(string currentVer, string newVer)
        {
            InitializeComponent();
            versionLabel.Text = "A new version " + newVer.Trim() + " is available. You have version " + currentVer + ".";
            websiteLink.Text = Program.getWebsite();
        }

        private void websiteLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(Program.getWebsite());
        }

        private void okButton_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
