/*
 * Runs the main window in-process against adapters.xml and profiles.xml, which the constructor
 * rewrites before each test. The tests drive the controls by name and read back the status text,
 * the fields and the saved files. Parallel runs are disabled because every test shares those two
 * files in the program directory. Reopening a form checks what was persisted.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FenroFen;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The jobs of the main window, run as Program runs it, on cards and profiles written here
/// </summary>
public class MainFormTests
{
    private static readonly string dir = AppDomain.CurrentDomain.BaseDirectory;

    public MainFormTests()
    {
        // There are three cards: LAN has an IPv6 address beside its IPv4 one, WLAN is IP-enabled
        // but empty, and Bluetooth is not IP-enabled. There are two profiles: Home is static and
        // Office uses DHCP.
        File.WriteAllText(Path.Combine(dir, "adapters.xml"), @"<ArrayOfNetworkCard>
<NetworkCard><Caption>LAN</Caption><IPEnabled>true</IPEnabled><IPAddress><string>192.168.1.20</string><string>fe80::1</string></IPAddress>
<IPSubnet><string>255.255.255.0</string><string>64</string></IPSubnet><DNSServerSearchOrder><string>192.168.1.1</string><string>192.168.1.2</string></DNSServerSearchOrder></NetworkCard>
<NetworkCard><Caption>WLAN</Caption><IPEnabled>true</IPEnabled></NetworkCard>
<NetworkCard><Caption>Bluetooth</Caption></NetworkCard></ArrayOfNetworkCard>");
        File.WriteAllText(Path.Combine(dir, "profiles.xml"), @"<ConfigWrapper xmlns:xsi='http://www.w3.org/2001/XMLSchema-instance'><Profiles>
<anyType xsi:type='Profile'><Name>Home</Name><IpAddress>10.0.0.5</IpAddress><SubnetMask>255.0.0.0</SubnetMask><Gateway>10.0.0.1</Gateway><Dns>10.0.0.1,10.0.0.2</Dns></anyType>
<anyType xsi:type='Profile'><Name>Office</Name><UseDHCP>true</UseDHCP></anyType></Profiles></ConfigWrapper>");
    }

    /// <summary>
    /// The form is shown so that its controls take focus, which Leave needs in order to raise the
    /// Leave events.
    /// </summary>
    private static MainForm Open()
    {
        MainForm form = new MainForm();
        form.Show();
        return form;
    }

    private static Control Find(Form form, string name)
    {
        return form.Controls.Find(name, true)[0];
    }

    private static string Fields(Form form)
    {
        // Gives "Checked|IP|Subnet|Gateway|DNS", with the check box printed as True or False.
        return ((CheckBox)Find(form, "checkBoxDHCP")).Checked + "|" + string.Join("|", new[] { "textBoxIP", "textBoxSubnet", "textBoxGateway", "textBoxDNS" }.Select(name => Find(form, name).Text));
    }

    private static string[] Profiles(Form form)
    {
        return ((ListBox)Find(form, "listBoxProfiles")).Items.Cast<object>().Select(profile => profile.ToString()).ToArray();
    }

    private static void Select(Form form, int card, int profile)
    {
        ((ComboBox)Find(form, "comboBoxNIC")).SelectedIndex = card;
        ((ListBox)Find(form, "listBoxProfiles")).SelectedIndex = profile;
    }

    private static string Click(Form form, string button)
    {
        ((Button)Find(form, button)).PerformClick();
        // Items[0] is the form's only status label, so this returns the message the clicked
        // handler set.
        return ((StatusStrip)Find(form, "statusStrip")).Items[0].Text;
    }

    private static void Leave(Form form, string name)
    {
        // Focusing the named box and then the name box raises that box's Leave handler.
        form.ActiveControl = Find(form, name);
        form.ActiveControl = Find(form, "textBoxName");
    }

    private static string Save(Form form, string name, string ip, string gateway, string dns)
    {
        Find(form, "textBoxName").Text = name;
        Find(form, "textBoxIP").Text = ip;
        // The mask is always class A, so only the gateway and DNS arguments decide the gateway and
        // DNS checks.
        Find(form, "textBoxSubnet").Text = "255.0.0.0";
        Find(form, "textBoxGateway").Text = gateway;
        Find(form, "textBoxDNS").Text = dns;
        return Click(form, "buttonSave");
    }

    [Fact]
    public void OpenListsIpEnabledCardsAndSavedProfiles()
    {
        using (MainForm form = Open())
        {
            // Bluetooth is missing because the list is expected to hold only IP-enabled cards.
            Assert.Equal(new object[] { "LAN", "WLAN" }, ((ComboBox)Find(form, "comboBoxNIC")).Items.Cast<object>());
            Assert.Equal(new[] { "Home", "Office" }, Profiles(form));
        }
        File.Delete(Path.Combine(dir, "profiles.xml"));
        using (MainForm form = Open())
        {
            Assert.Empty(Profiles(form));
        }
    }

    [Fact]
    public void ChoosingACardOrAProfileShowsItsValues()
    {
        using (MainForm form = Open())
        {
            Select(form, 0, -1);
            // LAN's IPv6 entries are not expected in the fields; the gateway is empty because LAN
            // lists none.
            Assert.Equal("False|192.168.1.20|255.255.255.0||192.168.1.1,192.168.1.2", Fields(form));
            // The card is chosen first, so the profile's values overwrite it and are what the
            // fields show.
            Select(form, 1, 0);
            Assert.Equal("Home", Find(form, "textBoxName").Text);
            Assert.Equal("False|10.0.0.5|255.0.0.0|10.0.0.1|10.0.0.1,10.0.0.2", Fields(form));
        }
    }

    [Fact]
    public void LeavingTheGatewaySuggestsTheAddressAndMask()
    {
        using (MainForm form = Open())
        {
            Find(form, "textBoxGateway").Text = "172.16.0.1";
            Leave(form, "textBoxGateway");
            // The IP is suggested from the gateway, and that IP then gives the class B mask.
            Assert.Equal("False|172.16.0.11|255.255.0.0|172.16.0.1|", Fields(form));
            Find(form, "textBoxIP").Text = "10.0.0.5";
            Leave(form, "textBoxIP");
            Assert.Equal("255.255.0.0", Find(form, "textBoxSubnet").Text);
        }
    }

    [Fact]
    public void SaveRefusesBadFieldsAndReplacesTheProfileOfTheSameName()
    {
        using (MainForm form = Open())
        {
            Assert.Contains("name", Save(form, "", "10.0.0.6", "", ""));
            Assert.Contains("IP address", Save(form, "Home", " 10.0.0.6", "", ""));
            Assert.Contains("gateway", Save(form, "Home", "10.0.0.6", "11.0.0.1", ""));
            Assert.Contains("DNS server", Save(form, "Home", "10.0.0.6", "10.0.0.1", "10.0.0.1,10.0.0.256"));
            Save(form, "Home", "10.0.0.6,10.0.0.7", "", "");
            ((CheckBox)Find(form, "checkBoxDHCP")).Checked = true;
            // DHCP is on, so the invalid IP passes and Cafe is saved.
            Save(form, "Cafe", " 10.0.0.6", "", "");
        }
        using (MainForm form = Open())
        {
            // Home was replaced, so it moved behind Office.
            Assert.Equal(new[] { "Office", "Home", "Cafe" }, Profiles(form));
            Select(form, 0, 1);
            Assert.Equal("False|10.0.0.6,10.0.0.7|255.0.0.0||", Fields(form));
        }
    }

    [Fact]
    public void DeleteRemovesTheChosenProfile()
    {
        using (MainForm form = Open())
        {
            Assert.Contains("Choose", Click(form, "buttonDelete"));
            Select(form, 0, 0);
            // Deletes Home, the first profile.
            Click(form, "buttonDelete");
        }
        using (MainForm form = Open())
        {
            Assert.Equal(new[] { "Office" }, Profiles(form));
        }
    }

    [Fact]
    public void ApplyPutsTheProfileOnTheCard()
    {
        using (MainForm form = Open())
        {
            // No card is chosen, so Apply refuses.
            Select(form, -1, 0);
            Assert.Contains("Choose", Click(form, "buttonApply"));
            // Home goes on WLAN as static, then Office puts LAN on DHCP; the second form reads
            // both back from adapters.xml.
            Select(form, 1, 0);
            Click(form, "buttonApply");
            Select(form, 0, 1);
            Click(form, "buttonApply");
        }
        using (MainForm form = Open())
        {
            Select(form, 0, -1);
            Assert.StartsWith("True", Fields(form));
            Select(form, 1, -1);
            Assert.Equal("False|10.0.0.5|255.0.0.0|10.0.0.1|10.0.0.1,10.0.0.2", Fields(form));
        }
    }

    [Fact]
    public void UninstallAsksMsiexecAndOpensNoWindow()
    {
        // Runs the built program under mono with /U=, reading its standard output.
        ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "FenroFen.exe") + "\" /U={1234-ABCD}") { UseShellExecute = false, RedirectStandardOutput = true };
        using (Process process = Process.Start(info))
        {
            // The process must exit within 60 seconds, and its output must name msiexec /x with
            // the same code.
            Assert.True(process.WaitForExit(60000));
            Assert.Contains("msiexec stand-in: /x {1234-ABCD}", process.StandardOutput.ReadToEnd());
        }
    }
}
