// A plain stand-in for Windows' WMI and the machine's network cards, for running FenroFen where
// WMI is absent. It knows Win32_NetworkAdapterConfiguration alone: the cards are read from
// adapters.xml beside the program, and the methods invoked on a card write it back there.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;

namespace System.Management
{
    /// <summary>
    /// A network card as adapters.xml holds it, with the names of the WMI properties
    /// </summary>
    public class NetworkCard
    {
        public string Caption;
        public bool IPEnabled;
        public bool DHCPEnabled;
        public string[] IPAddress;
        public string[] IPSubnet;
        public string[] DefaultIPGateway;
        public string[] DNSServerSearchOrder;
    }

    /// <summary>
    /// Named values, such as a method's parameters; names match in any case
    /// </summary>
    public class ManagementBaseObject
    {
        private readonly Hashtable values = new Hashtable(StringComparer.OrdinalIgnoreCase);

        public object this[string propertyName]
        {
            get { return values[propertyName]; }
            set { values[propertyName] = value; }
        }
    }

    /// <summary>
    /// One network card, whose methods change it
    /// </summary>
    public class ManagementObject : ManagementBaseObject
    {
        private readonly ManagementObjectCollection cards;

        internal ManagementObject(NetworkCard card, ManagementObjectCollection cards)
        {
            this.cards = cards;
            foreach (FieldInfo field in typeof(NetworkCard).GetFields())
            {
                this[field.Name] = field.GetValue(card);
            }
        }

        internal NetworkCard ToCard()
        {
            NetworkCard card = new NetworkCard();
            foreach (FieldInfo field in typeof(NetworkCard).GetFields())
            {
                field.SetValue(card, this[field.Name]);
            }
            return card;
        }

        public ManagementBaseObject GetMethodParameters(string methodName)
        {
            return new ManagementBaseObject();
        }

        public void InvokeMethod(string methodName, ManagementBaseObject inParameters, object options)
        {
            switch (methodName)
            {
                case "EnableStatic":
                    this["IPAddress"] = inParameters["IPAddress"];
                    this["IPSubnet"] = inParameters["SubnetMask"];
                    this["DHCPEnabled"] = false;
                    break;
                case "EnableDHCP":
                    this["DHCPEnabled"] = true;
                    break;
                case "SetGateways":
                    this["DefaultIPGateway"] = inParameters["DefaultIPGateway"];
                    break;
                case "SetDNSServerSearchOrder":
                    this["DNSServerSearchOrder"] = inParameters["DNSServerSearchOrder"];
                    break;
                default:
                    throw new NotSupportedException(methodName);
            }
            cards.Save();
        }
    }

    /// <summary>
    /// All network cards of adapters.xml
    /// </summary>
    public class ManagementObjectCollection : IEnumerable
    {
        private static readonly XmlSerializer serializer = new XmlSerializer(typeof(NetworkCard[]));
        private readonly string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "adapters.xml");
        private readonly List<ManagementObject> objects = new List<ManagementObject>();

        internal ManagementObjectCollection()
        {
            using (StreamReader reader = new StreamReader(path))
            {
                foreach (NetworkCard card in (NetworkCard[])serializer.Deserialize(reader))
                {
                    objects.Add(new ManagementObject(card, this));
                }
            }
        }

        internal void Save()
        {
            using (StreamWriter writer = new StreamWriter(path))
            {
                serializer.Serialize(writer, objects.ConvertAll(o => o.ToCard()).ToArray());
            }
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }
    }

    /// <summary>
    /// A WMI class; only Win32_NetworkAdapterConfiguration is asked for
    /// </summary>
    public class ManagementClass
    {
        public ManagementClass(string path)
        {
        }

        public ManagementObjectCollection GetInstances()
        {
            return new ManagementObjectCollection();
        }
    }
}
