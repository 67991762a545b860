using System;

namespace FenroFen
{
    /// <summary>
    /// Don't you just love the name of this class?
    /// </summary>
    public class IPHelper
    {
        /// <summary>
        /// This method checks if the input string is a valid IP address
        /// </summary>
        /// <param name="IP"></param>
        /// <returns></returns>
        public static bool isValidIP(string IP)
        {
            // A null IP throws here rather than returning false. Splitting on '.' alone means
            // "1.2.3" or "1.2.3.4.5" fail the length check below.
            string[] octets = IP.Split('.');
            //check to see if we have 4 parts
            if (octets.Length != 4) { return false; }
            foreach (string octet in octets)
            {
                //try to make a byte of each octet
                //if at least one is not working it's not IP address
                try
                {
                    // Only digits are taken; empty parts and values over 255 are rejected.
                    byte.Parse(octet, System.Globalization.NumberStyles.None);
                }
                catch
                {
                    return false;
                }
            }
            //every octet parsed, so this is an IP address
            return true;
        }

        /// <summary>
        /// Returns suggested subnetMask for ip address provided by user
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static string GetSubnetForIpAddress(string ipAddress)
        {
            if (isValidIP(ipAddress))
            {
                string[] parts = ipAddress.Split('.');
                byte firstOctet = byte.Parse(parts[0]);
                
                //first octet is at most 127
                //class A  subnet
                if (firstOctet <= 127)
                {
                    return "255.0.0.0";
                }
                //first octet is at most 191
                //class B  subnet network
                else if (firstOctet <= 191)
                {
                    return "255.255.0.0";
                }
                //everything else
                else
                {
                    return "255.255.255.0";
                }
            }
            else
            {
                return string.Empty;
            }
        }
        
        /// <summary>
        /// Returns provided ipAddress with last octet incrmeneted for 10 
        /// or decremented if it goes out of the bounds
        /// </summary>
        /// <param name="ipAddress"></param>
        /// <returns></returns>
        public static string GetIpAddressForPC(string ipAddress)
        {
            if (isValidIP(ipAddress))
            {
                string[] parts = ipAddress.Split('.');
                int part1 = int.Parse(parts[0]);
                int part4 = int.Parse(parts[3]);
                part4 += 10;
                if (part4 >= 255)
                {
                    part4 -= 20;
                }
                return part1 + "." + parts[1] + "." + parts[2] + "." + part4;
            }
            else
            {
                return string.Empty;
            }
        }


        /// <summary>
        /// Checks to see if two ip addresses have the same network
        /// </summary>
        /// <param name="ipAddress1"></param>
        /// <param name="ipAddress2"></param>
        /// <returns></returns>
        public static bool ipAddressesHaveSameNetwork(string ipAddress1, string ipAddress2)
        {
            if (isValidIP(ipAddress1) && isValidIP(ipAddress2))
            {
                string[] a1parts = ipAddress1.Split('.');
                string[] a2parts = ipAddress2.Split('.');
                if (Convert.ToByte(a1parts[0]) <= 127 && a1parts[0] == a2parts[0])
                {
                    return true;
                }
                if (Convert.ToByte(a1parts[0]) <= 191 && a1parts[0] == a2parts[0] && a1parts[1] == a2parts[1])
                {
                    return true;
                }
                // This matches for any class when the first three octets are equal.
                if (a1parts[0] == a2parts[0] && a1parts[1] == a2parts[1] && a1parts[2] == a2parts[2])
                {
                    return true;
                }
                
            }
            return false;
        }

    }
}
