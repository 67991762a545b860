namespace FenroFen
{
    /// <summary>
    /// A named network configuration that can be put on a network card
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// The name shown in the list of profiles
        /// </summary>
        public string Name;

        /// <summary>
        /// True when the card takes its configuration from DHCP
        /// </summary>
        public bool UseDHCP;

        /// <summary>
        /// Comma-separated list of IP addresses
        /// </summary>
        public string IpAddress;

        public string SubnetMask;

        public string Gateway;

        /// <summary>
        /// Comma-separated list of DNS servers
        /// </summary>
        public string Dns;

        public override string ToString()
        {
            return Name;
        }
    }
}
