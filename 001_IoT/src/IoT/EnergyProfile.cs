using System;
using System.Xml;

namespace IoT
{
    /// <summary>
    /// A device's energy profile:
    /// &lt;energyprofile&gt;
    ///   &lt;mode name="running"&gt;&lt;maxeffect&gt;60&lt;/maxeffect&gt;&lt;mineffect&gt;50&lt;/mineffect&gt;&lt;averageeffect&gt;55&lt;/averageeffect&gt;&lt;/mode&gt;
    ///   &lt;mode name="standby"&gt;&lt;maxeffect&gt;2&lt;/maxeffect&gt;&lt;averageeffect&gt;1&lt;/averageeffect&gt;&lt;/mode&gt;
    ///   &lt;minimumruntime&gt;60&lt;/minimumruntime&gt;
    /// &lt;/energyprofile&gt;
    /// Effects are in watts, the minimum run time in seconds; modes and values are optional.
    /// The getters answer "" for a value the profile does not hold.
    /// </summary>
    public class EnergyProfile
    {
        private XmlDocument m_profile;

        /// <summary>
        /// Create the profile from a loaded profile document
        /// </summary>
        /// <param name="profile">document with root energyprofile</param>
        public EnergyProfile(XmlDocument profile)
        {
            if (profile == null || profile.DocumentElement == null || profile.DocumentElement.Name != "energyprofile")
                throw new XmlException("Not an energy profile, the root element must be energyprofile");
            m_profile = profile;
        }

        /// <summary>
        /// Create the profile from xml text
        /// </summary>
        /// <param name="profilexml">the profile xml</param>
        /// <returns>the profile</returns>
        public static EnergyProfile LoadFromXml(string profilexml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(profilexml);
            return new EnergyProfile(doc);
        }

        /// <summary>
        /// Load the profile from a file or url
        /// </summary>
        /// <param name="url">file name or url of the profile</param>
        /// <returns>the profile</returns>
        public static EnergyProfile LoadFromURL(string url)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(url);
            return new EnergyProfile(doc);
        }

        /// <summary>
        /// The profile as xml text
        /// </summary>
        public string GetXml()
        {
            return m_profile.DocumentElement.OuterXml;
        }

        /// <summary>
        /// Maximum effect of a mode
        /// </summary>
        /// <param name="mode">mode name, e.g. running, standby</param>
        /// <returns>the effect, "" when the profile has none for the mode</returns>
        public string GetMaxEffect(string mode)
        {
            return GetModeValue(mode, "maxeffect");
        }

        /// <summary>
        /// Minimum effect of a mode
        /// </summary>
        /// <param name="mode">mode name, e.g. running, standby</param>
        /// <returns>the effect, "" when the profile has none for the mode</returns>
        public string GetMinEffect(string mode)
        {
            return GetModeValue(mode, "mineffect");
        }

        /// <summary>
        /// Average effect of a mode
        /// </summary>
        /// <param name="mode">mode name, e.g. running, standby</param>
        /// <returns>the effect, "" when the profile has none for the mode</returns>
        public string GetAverageEffect(string mode)
        {
            return GetModeValue(mode, "averageeffect");
        }

        /// <summary>
        /// Minimum time the device must run once turned on
        /// </summary>
        /// <returns>seconds, "" when the profile has none</returns>
        public string GetMinimumRunTime()
        {
            XmlNode node = m_profile.DocumentElement.SelectSingleNode("minimumruntime");
            if (node == null)
                return "";
            return node.InnerText.Trim();
        }

        private string GetModeValue(string mode, string valuename)
        {
            foreach (XmlNode modenode in m_profile.DocumentElement.SelectNodes("mode"))
            {
                XmlAttribute nameattr = modenode.Attributes["name"];
                if (nameattr != null && nameattr.Value == mode)
                {
                    XmlNode valuenode = modenode.SelectSingleNode(valuename);
                    if (valuenode != null)
                        return valuenode.InnerText.Trim();
                }
            }
            return "";
        }
    }
}
