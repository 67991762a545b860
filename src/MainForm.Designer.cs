using System.Drawing;
using System.Windows.Forms;

namespace FenroFen
{
    partial class MainForm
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
            this.comboBoxNIC = new ComboBox();
            this.listBoxProfiles = new ListBox();
            this.checkBoxDHCP = new CheckBox();
            this.textBoxName = new TextBox();
            this.textBoxIP = new TextBox();
            this.textBoxSubnet = new TextBox();
            this.textBoxGateway = new TextBox();
            this.textBoxDNS = new TextBox();
            this.buttonSave = new Button();
            this.buttonDelete = new Button();
            this.buttonApply = new Button();
            this.labelNIC = new Label();
            this.labelName = new Label();
            this.labelIP = new Label();
            this.labelSubnet = new Label();
            this.labelGateway = new Label();
            this.labelDNS = new Label();
            this.labelProfiles = new Label();
            this.statusStrip = new StatusStrip();
            this.toolStripStatusLabel = new ToolStripStatusLabel();
            this.SuspendLayout();
            this.comboBoxNIC.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comboBoxNIC.Location = new Point(320, 12);
            this.comboBoxNIC.Name = "comboBoxNIC";
            this.comboBoxNIC.Size = new Size(190, 21);
            this.comboBoxNIC.SelectedIndexChanged += new System.EventHandler(this.comboBoxNIC_SelectedIndexChanged);
            this.listBoxProfiles.Location = new Point(12, 42);
            this.listBoxProfiles.Name = "listBoxProfiles";
            this.listBoxProfiles.Size = new Size(180, 190);
            this.listBoxProfiles.SelectedIndexChanged += new System.EventHandler(this.listBoxProfiles_SelectedIndexChanged);
            this.checkBoxDHCP.Location = new Point(320, 72);
            this.checkBoxDHCP.Name = "checkBoxDHCP";
            this.checkBoxDHCP.Size = new Size(190, 24);
            this.checkBoxDHCP.Text = "Obtain from DHCP";
            this.textBoxName.Location = new Point(320, 42);
            this.textBoxName.Name = "textBoxName";
            this.textBoxName.Size = new Size(190, 20);
            this.textBoxIP.Location = new Point(320, 102);
            this.textBoxIP.Name = "textBoxIP";
            this.textBoxIP.Size = new Size(190, 20);
            this.textBoxIP.Leave += new System.EventHandler(this.textBoxIP_Leave);
            this.textBoxSubnet.Location = new Point(320, 132);
            this.textBoxSubnet.Name = "textBoxSubnet";
            this.textBoxSubnet.Size = new Size(190, 20);
            this.textBoxGateway.Location = new Point(320, 162);
            this.textBoxGateway.Name = "textBoxGateway";
            this.textBoxGateway.Size = new Size(190, 20);
            this.textBoxGateway.Leave += new System.EventHandler(this.textBoxGateway_Leave);
            this.textBoxDNS.Location = new Point(320, 192);
            this.textBoxDNS.Name = "textBoxDNS";
            this.textBoxDNS.Size = new Size(190, 20);
            this.buttonSave.Location = new Point(210, 240);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            this.buttonDelete.Location = new Point(310, 240);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.buttonApply.Location = new Point(410, 240);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Text = "Apply";
            this.buttonApply.Click += new System.EventHandler(this.buttonApply_Click);
            this.labelNIC.Location = new Point(210, 12);
            this.labelNIC.Text = "Network card:";
            this.labelName.Location = new Point(210, 42);
            this.labelName.Text = "Profile name:";
            this.labelIP.Location = new Point(210, 102);
            this.labelIP.Text = "IP address:";
            this.labelSubnet.Location = new Point(210, 132);
            this.labelSubnet.Text = "Subnet mask:";
            this.labelGateway.Location = new Point(210, 162);
            this.labelGateway.Text = "Gateway:";
            this.labelDNS.Location = new Point(210, 192);
            this.labelDNS.Text = "DNS servers:";
            this.labelProfiles.Location = new Point(12, 12);
            this.labelProfiles.Text = "Profiles:";
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel });
            this.statusStrip.Name = "statusStrip";
            this.ClientSize = new Size(524, 310);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.labelProfiles);
            this.Controls.Add(this.labelDNS);
            this.Controls.Add(this.labelGateway);
            this.Controls.Add(this.labelSubnet);
            this.Controls.Add(this.labelIP);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelNIC);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.textBoxDNS);
            this.Controls.Add(this.textBoxGateway);
            this.Controls.Add(this.textBoxSubnet);
            this.Controls.Add(this.textBoxIP);
            this.Controls.Add(this.textBoxName);
            this.Controls.Add(this.checkBoxDHCP);
            this.Controls.Add(this.listBoxProfiles);
            this.Controls.Add(this.comboBoxNIC);
            this.Name = "MainForm";
            this.Text = "FenroFen";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private ComboBox comboBoxNIC;
        private ListBox listBoxProfiles;
        private CheckBox checkBoxDHCP;
        private TextBox textBoxName;
        private TextBox textBoxIP;
        private TextBox textBoxSubnet;
        private TextBox textBoxGateway;
        private TextBox textBoxDNS;
        private Button buttonSave;
        private Button buttonDelete;
        private Button buttonApply;
        private Label labelNIC;
        private Label labelName;
        private Label labelIP;
        private Label labelSubnet;
        private Label labelGateway;
        private Label labelDNS;
        private Label labelProfiles;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel toolStripStatusLabel;
    }
}
