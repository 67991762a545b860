/*
 * Reads and changes the IPv4 settings of network adapters through the WMI class
 * Win32_NetworkAdapterConfiguration. Each method enumerates every instance of that class and
 * considers only adapters whose IPEnabled flag is true. All but GetNICNames also require the
 * Caption to equal the given name exactly. GetNICNames returns those captions, so its results are
 * the names the other methods expect. The setters change only the first matching adapter and then
 * stop. GetIP reduces each address list to dotted IPv4 entries with a regex check before handing
 * it back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Management;
using System.Windows.Forms;

namespace FenroFen
{
    public class WMIHelper
    {
        /// <summary>
        /// This method just checks if the IP on the given Network Interface Card
        /// is obtained by DHCP
        /// </summary>
        /// <param name="nicName"></param>
        /// <returns></returns>
        public static bool CheckDHCP(string nicName)
        {
            // Returns true as soon as any IP-enabled adapter with this caption has DHCP enabled.
            // An unknown caption, or no match at all, gives false.
            ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection networkComponents = oMClass.GetInstances();
            foreach (ManagementObject oMObject in networkComponents)
            {
                // The && stops early, so Caption is only compared for IP-enabled adapters. The
                // comparison is exact and case-sensitive.
                if ((Boolean)(oMObject["IPEnabled"]) && oMObject["Caption"].Equals(nicName))
                {
                    if ((Boolean)(oMObject["DHCPEnabled"]))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// This method sets the given NIC on DHCP configuration
        /// </summary>
        /// <param name="nicName"></param>
        public static void SetDHCP(string nicName)
        {
            ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection networkComponents = oMClass.GetInstances();
            foreach (ManagementObject oMObject in networkComponents)
            {
                if ((Boolean)(oMObject["IPEnabled"]) && oMObject["Caption"].Equals(nicName))
                {   
                    // The DNS parameter object is prepared here with a null search order, but it
                    // is only sent after EnableDHCP has been invoked.
                    ManagementBaseObject setDNS = oMObject.GetMethodParameters("SetDNSServerSearchOrder");
                    setDNS["DNSServerSearchOrder"] = null;
                    ManagementBaseObject newDHCP = oMObject.GetMethodParameters("EnableDHCP");
                    oMObject.InvokeMethod("EnableDHCP", newDHCP, null);
                    oMObject.InvokeMethod("SetDNSServerSearchOrder", setDNS, null);
                    break;
                }
            }
        }
        /// <summary>
        /// This method setes static IP info on the given Network Interface Card
        /// </summary>
        /// <param name="nicName"></param>
        /// <param name="IpAddresses"></param>
        /// <param name="SubnetMask"></param>
        /// <param name="Gateway"></param>
        /// <param name="DnsSearchOrder"></param>
        public static void SetIP(string nicName, string IpAddresses, string SubnetMask, 
            string Gateway, string DnsSearchOrder)
        {
            // Applies the calls in a fixed order: static addresses and mask, then the gateway,
            // then DNS servers. Each call uses its own parameter object from the same adapter.
            ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection networkComponents = oMClass.GetInstances();
            foreach (ManagementObject oMObject in networkComponents)
            {
                if ((Boolean)(oMObject["IPEnabled"]) && oMObject["Caption"].Equals(nicName))
                {
                    ManagementBaseObject NewIP = oMObject.GetMethodParameters("EnableStatic");
                    ManagementBaseObject setGateway = oMObject.GetMethodParameters("SetGateways");
                    ManagementBaseObject setDNS = oMObject.GetMethodParameters("SetDNSServerSearchOrder");
                    // Only one gateway can be given, and it is always given metric 1.
                    setGateway["DefaultIPGateway"] = new string[] { Gateway };
                    setGateway["GatewayCostMetric"] = new int[] { 1 };
                    NewIP["IPAddress"] = IpAddresses.Split(',');
                    NewIP["SubnetMask"] = new string[] { SubnetMask };
                    setDNS["DNSServerSearchOrder"] = DnsSearchOrder.Split(',');
                    oMObject.InvokeMethod("EnableStatic", NewIP, null);
                    oMObject.InvokeMethod("SetGateways", setGateway, null);
                    oMObject.InvokeMethod("SetDNSServerSearchOrder", setDNS, null);
                    break;
                }   
            }
        }
        /// <summary>
        /// Method gets various network ip informatino from active
        /// network card.
        /// </summary>
        /// <param name="nicName"></param>
        /// <param name="ipAdresses"></param>
        /// <param name="subnets"></param>
        /// <param name="gateways"></param>
        /// <param name="dnses"></param>
        public static void GetIP(string nicName, 
            out string[] ipAdresses, out string[] subnets, out string[] gateways, out string[] dnses)
        {
            // The out values stay null when no adapter matches. When one does match, each becomes
            // an array, which may be empty.
            ipAdresses = null;
            subnets = null;
            gateways = null;
            dnses = null;
            ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection networkComponents = oMClass.GetInstances();

            foreach (ManagementObject oMObject in networkComponents)
            {

                if ((Boolean)oMObject["IPEnabled"] && oMObject["Caption"].Equals(nicName))
                {
                    // These WMI arrays can hold IPv6 entries next to IPv4 ones. Each array is
                    // filtered on its own, so only entries in dotted IPv4 form remain.
                    ipAdresses = getOnlyIP4Addreses((string[])oMObject["IPAddress"]);
                    subnets = getOnlyIP4Addreses((string[])oMObject["IPSubnet"]);
                    gateways = getOnlyIP4Addreses((string[])oMObject["DefaultIPGateway"]);
                    dnses = getOnlyIP4Addreses((string[])oMObject["DNSServerSearchOrder"]);
                    break;
                }
            }
        }
        /// <summary>
        /// Method returns names of all active NetworkInterfaceCards
        /// </summary>
        /// <returns></returns>
        public static ArrayList GetNICNames()
        {
            // Items are added as the boxed Caption values, in enumeration order. Two adapters with
            // the same caption both appear.
            ArrayList names = new ArrayList();
            ManagementClass oMClass = new ManagementClass("Win32_NetworkAdapterConfiguration");
            ManagementObjectCollection networkComponents = oMClass.GetInstances();
            foreach (ManagementObject oMObject in networkComponents)
            {
                if ((Boolean)oMObject["IPEnabled"])
                {
                    names.Add(oMObject["Caption"]);
                }
            }
            return names;
        }

        /// <summary>
        /// Method culling only IP4 addresses from all IP addesses
        /// given as input
        /// </summary>
        /// <param name="allIPAddresses"></param>
        /// <returns></returns>
        private static string[] getOnlyIP4Addreses(string[] allIPAddresses)
        {
            List<string> ip4addreses = new List<string>();
            // An unset WMI property, such as a missing gateway, arrives as null and is turned into
            // an empty array instead of null.
            if (allIPAddresses == null)
            {
                return ip4addreses.ToArray();
            }
            foreach (string ipAdd in allIPAddresses)
            {
                if (IsValidIP(ipAdd))
                {
                    ip4addreses.Add(ipAdd);
                }
            }
            return ip4addreses.ToArray();
        }
        /// <summary>
        /// Checks if string is vali IP address
        /// </summary>
        /// <param name="addr"></param>
        /// <returns></returns>
        private static bool IsValidIP(string addr)
        {
            string pattern = @"^(([01]?\d\d?|2[0-4]\d|25[0-5])\.){3}([01]?\d\d?|25[0-5]|2[0-4]\d)$";
            // A new Regex is built on every call.
            Regex check = new Regex(pattern);
            bool valid = false;
            // An empty string is rejected before the regex runs. A null addr passes this test and
            // reaches IsMatch, which throws on null.
            if (addr == "")
            {
                valid = false;
            }
            else
            {
                valid = check.IsMatch(addr, 0);
            }
            return valid;
        }
    }
}
