/*
 * Keeps a list of network profiles in profiles.xml beside the program and lets the user edit,
 * save, delete and apply them to a network card. The constructor loads the card names and saved
 * profiles. The card and profile selection handlers fill the same text boxes, so whichever was
 * chosen last decides what the fields show. Save and delete change the in-memory list and then
 * rewrite the whole file through SaveProfiles. Apply hands the selected profile to WMIHelper, then
 * re-reads the card so the fields show its new state.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace FenroFen
{
    /// <summary>
    /// The main window: keeps the profiles and puts one on a network card
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Resolved against the program's directory rather than the working directory, so the file
        /// is found however the program is started.
        /// </summary>
        private readonly string profilesPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "profiles.xml");
        private readonly XmlSerializer serializer = new XmlSerializer(typeof(ConfigWrapper));
        private readonly StatusUpdate statusUpdate;
        /// <summary>
        /// Starts as an empty list, so ShowProfiles and Save still work when there is no profiles
        /// file yet.
        /// </summary>
        private ConfigWrapper config = new ConfigWrapper { Profiles = new ArrayList() };

        public MainForm()
        {
            InitializeComponent();
            statusUpdate = new StatusUpdate(ShowStatus);
            comboBoxNIC.Items.AddRange(WMIHelper.GetNICNames().ToArray());
            // With no file, the empty list from the field initializer stays in place.
            if (File.Exists(profilesPath))
            {
                using (StreamReader reader = new StreamReader(profilesPath))
                {
                    config = (ConfigWrapper)serializer.Deserialize(reader);
                }
            }
            ShowProfiles();
        }

        /// <summary>
        /// Shows the message in the status bar
        /// </summary>
        /// <param name="message"></param>
        private void ShowStatus(string message)
        {
            toolStripStatusLabel.Text = message;
        }

        private void ShowProfiles()
        {
            listBoxProfiles.Items.Clear();
            // The list box shows each Profile through ToString, which returns its Name, so the
            // entries are the profile names.
            listBoxProfiles.Items.AddRange(config.Profiles.ToArray());
        }

        /// <summary>
        /// Writes all profiles to profiles.xml and shows them in the list
        /// </summary>
        private void SaveProfiles()
        {
            // The file is overwritten with the whole list every time, so the list in memory is the
            // only copy that counts.
            using (StreamWriter writer = new StreamWriter(profilesPath))
            {
                serializer.Serialize(writer, config);
            }
            ShowProfiles();
        }

        /// <summary>
        /// Fills the fields with the configuration of the chosen network card
        /// </summary>
        private void comboBoxNIC_SelectedIndexChanged(object sender, EventArgs e)
        {
            string nicName = (string)comboBoxNIC.SelectedItem;
            string[] ipAddresses, subnets, gateways, dnses;
            WMIHelper.GetIP(nicName, out ipAddresses, out subnets, out gateways, out dnses);
            checkBoxDHCP.Checked = WMIHelper.CheckDHCP(nicName);
            // The arrays are joined with commas, the same form that profiles store and that
            // FindInvalidField splits on.
            textBoxIP.Text = string.Join(",", ipAddresses);
            textBoxSubnet.Text = string.Join(",", subnets);
            textBoxGateway.Text = string.Join(",", gateways);
            textBoxDNS.Text = string.Join(",", dnses);
        }

        private void listBoxProfiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A cleared selection gives null, and the fields keep whatever they held before.
            Profile profile = listBoxProfiles.SelectedItem as Profile;
            if (profile != null)
            {
                textBoxName.Text = profile.Name;
                checkBoxDHCP.Checked = profile.UseDHCP;
                textBoxIP.Text = profile.IpAddress;
                textBoxSubnet.Text = profile.SubnetMask;
                textBoxGateway.Text = profile.Gateway;
                textBoxDNS.Text = profile.Dns;
            }
        }

        private void textBoxIP_Leave(object sender, EventArgs e)
        {
            if (textBoxSubnet.Text == "")
            {
                textBoxSubnet.Text = IPHelper.GetSubnetForIpAddress(textBoxIP.Text);
            }
        }

        private void textBoxGateway_Leave(object sender, EventArgs e)
        {
            if (textBoxIP.Text == "")
            {
                textBoxIP.Text = IPHelper.GetIpAddressForPC(textBoxGateway.Text);
                textBoxIP_Leave(sender, e);
            }
        }

        /// <summary>
        /// Returns the name of the first field that a profile cannot take, or null
        /// </summary>
        /// <returns></returns>
        private string FindInvalidField()
        {
            // Checks run in a fixed order and return the first failure, so only one field is
            // reported at a time.
            if (textBoxName.Text == "")
            {
                return "name";
            }
            // With DHCP on, the address boxes are not checked at all, so a DHCP profile is saved
            // with whatever text they hold.
            if (checkBoxDHCP.Checked)
            {
                return null;
            }
            if (!Array.TrueForAll(textBoxIP.Text.Split(','), IPHelper.isValidIP))
            {
                return "IP address";
            }
            if (!IPHelper.isValidIP(textBoxSubnet.Text))
            {
                return "subnet mask";
            }
            // The gateway is compared only with the first IP address. An empty gateway is allowed.
            if (textBoxGateway.Text != "" && !IPHelper.ipAddressesHaveSameNetwork(textBoxIP.Text.Split(',')[0], textBoxGateway.Text))
            {
                return "gateway";
            }
            if (textBoxDNS.Text != "" && !Array.TrueForAll(textBoxDNS.Text.Split(','), IPHelper.isValidIP))
            {
                return "DNS server";
            }
            return null;
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            string invalidField = FindInvalidField();
            if (invalidField != null)
            {
                statusUpdate("Profile not saved: check the " + invalidField);
                return;
            }
            // A profile with the same name is removed and the new one is appended, so a replaced
            // profile moves to the end of the list. The break is needed because the loop cannot go
            // on enumerating the list after changing it.
            foreach (Profile existing in config.Profiles)
            {
                if (existing.Name == textBoxName.Text)
                {
                    config.Profiles.Remove(existing);
                    break;
                }
            }
            config.Profiles.Add(new Profile
            {
                Name = textBoxName.Text,
                UseDHCP = checkBoxDHCP.Checked,
                IpAddress = textBoxIP.Text,
                SubnetMask = textBoxSubnet.Text,
                Gateway = textBoxGateway.Text,
                Dns = textBoxDNS.Text
            });
            SaveProfiles();
            statusUpdate("Profile " + textBoxName.Text + " saved");
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (listBoxProfiles.SelectedItem == null)
            {
                statusUpdate("Choose a profile to delete");
                return;
            }
            // Removal is by reference; this works because the list box holds the same Profile
            // objects as config.Profiles.
            config.Profiles.Remove(listBoxProfiles.SelectedItem);
            SaveProfiles();
            statusUpdate("Profile deleted");
        }

        private void buttonApply_Click(object sender, EventArgs e)
        {
            string nicName = (string)comboBoxNIC.SelectedItem;
            Profile profile = (Profile)listBoxProfiles.SelectedItem;
            if (nicName == null || profile == null)
            {
                statusUpdate("Choose a network card and a profile");
                return;
            }
            // A DHCP profile ignores its stored addresses.
            if (profile.UseDHCP)
            {
                WMIHelper.SetDHCP(nicName);
            }
            else
            {
                WMIHelper.SetIP(nicName, profile.IpAddress, profile.SubnetMask, profile.Gateway, profile.Dns);
            }
            // Re-reads the card after the change, so the fields show the card's new configuration
            // instead of the profile's.
            comboBoxNIC_SelectedIndexChanged(sender, e);
            statusUpdate("Profile " + profile.Name + " applied to " + nicName);
        }
    }
}
