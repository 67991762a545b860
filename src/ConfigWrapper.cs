using System.Collections;
using System.Xml.Serialization;

namespace FenroFen
{
    /// <summary>
    /// This class is just a wrapper for xml serializer
    /// </summary>
    [XmlInclude(typeof(Profile))]
    public class ConfigWrapper
    {
        /// <summary>
        /// This is the list of all profiles
        /// </summary>
        [XmlArray("Profiles")]
        public ArrayList Profiles;
        
    }
}
