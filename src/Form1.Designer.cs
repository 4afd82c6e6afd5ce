namespace SDMReader
{
    partial class Form1
    {
        private System.ComponentModel.IContainer components = null;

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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.optionsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updatesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reportsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pathLabel = new System.Windows.Forms.Label();
            this.pathBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordBox = new System.Windows.Forms.TextBox();
            this.openButton = new System.Windows.Forms.Button();
            this.diveList = new System.Windows.Forms.ListBox();
            this.imperialCheckBox = new System.Windows.Forms.CheckBox();
            this.detailsLabel = new System.Windows.Forms.Label();
            this.profilePanel = new System.Windows.Forms.Panel();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.optionsMenuItem});
            this.menuStrip.Name = "menuStrip";
            // 
            // optionsMenuItem
            // 
            this.optionsMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updatesMenuItem,
            this.reportsMenuItem});
            this.optionsMenuItem.Name = "optionsMenuItem";
            this.optionsMenuItem.Text = "Options";
            // 
            // updatesMenuItem
            // 
            this.updatesMenuItem.CheckOnClick = true;
            this.updatesMenuItem.Name = "updatesMenuItem";
            this.updatesMenuItem.Text = "Check for updates at start";
            this.updatesMenuItem.Click += new System.EventHandler(this.updatesMenuItem_Click);
            // 
            // reportsMenuItem
            // 
            this.reportsMenuItem.CheckOnClick = true;
            this.reportsMenuItem.Name = "reportsMenuItem";
            this.reportsMenuItem.Text = "Send error reports";
            this.reportsMenuItem.Click += new System.EventHandler(this.reportsMenuItem_Click);
            // 
            // pathLabel
            // 
            this.pathLabel.AutoSize = true;
            this.pathLabel.Location = new System.Drawing.Point(12, 35);
            this.pathLabel.Name = "pathLabel";
            this.pathLabel.Text = "Database:";
            // 
            // pathBox
            // 
            this.pathBox.Location = new System.Drawing.Point(80, 32);
            this.pathBox.Name = "pathBox";
            this.pathBox.Size = new System.Drawing.Size(380, 20);
            // 
            // browseButton
            // 
            this.browseButton.Location = new System.Drawing.Point(466, 30);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(12, 64);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Text = "Password:";
            // 
            // passwordBox
            // 
            this.passwordBox.Location = new System.Drawing.Point(80, 61);
            this.passwordBox.Name = "passwordBox";
            this.passwordBox.Size = new System.Drawing.Size(150, 20);
            this.passwordBox.UseSystemPasswordChar = true;
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(236, 59);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(75, 23);
            this.openButton.Text = "Open";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            // 
            // diveList
            // 
            this.diveList.Location = new System.Drawing.Point(12, 92);
            this.diveList.Name = "diveList";
            this.diveList.Size = new System.Drawing.Size(300, 420);
            this.diveList.SelectedIndexChanged += new System.EventHandler(this.showDive);
            // 
            // imperialCheckBox
            // 
            this.imperialCheckBox.AutoSize = true;
            this.imperialCheckBox.Location = new System.Drawing.Point(324, 92);
            this.imperialCheckBox.Name = "imperialCheckBox";
            this.imperialCheckBox.Text = "Imperial units";
            this.imperialCheckBox.CheckedChanged += new System.EventHandler(this.showDive);
            // 
            // detailsLabel
            // 
            this.detailsLabel.Location = new System.Drawing.Point(324, 118);
            this.detailsLabel.Name = "detailsLabel";
            this.detailsLabel.Size = new System.Drawing.Size(424, 250);
            // 
            // profilePanel
            // 
            this.profilePanel.BackColor = System.Drawing.Color.White;
            this.profilePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.profilePanel.Location = new System.Drawing.Point(324, 374);
            this.profilePanel.Name = "profilePanel";
            this.profilePanel.Size = new System.Drawing.Size(424, 138);
            this.profilePanel.Paint += new System.Windows.Forms.PaintEventHandler(this.profilePanel_Paint);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Dive database (*.mdb)|*.mdb";
            // 
            // Form1
            // 
            this.ClientSize = new System.Drawing.Size(760, 524);
            this.Controls.Add(this.menuStrip);
            this.Controls.Add(this.pathLabel);
            this.Controls.Add(this.pathBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.passwordBox);
            this.Controls.Add(this.openButton);
            this.Controls.Add(this.diveList);
            this.Controls.Add(this.imperialCheckBox);
            this.Controls.Add(this.detailsLabel);
            this.Controls.Add(this.profilePanel);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "Form1";
            this.Text = "SDMReader";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem optionsMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updatesMenuItem;
        private System.Windows.Forms.ToolStripMenuItem reportsMenuItem;
        private System.Windows.Forms.Label pathLabel;
        private System.Windows.Forms.TextBox pathBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.TextBox passwordBox;
        private System.Windows.Forms.Button openButton;
        private System.Windows.Forms.ListBox diveList;
        private System.Windows.Forms.CheckBox imperialCheckBox;
        private System.Windows.Forms.Label detailsLabel;
        private System.Windows.Forms.Panel profilePanel;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
    }
}
