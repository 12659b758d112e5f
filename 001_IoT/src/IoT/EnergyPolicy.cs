using System;
using System.Globalization;
using System.Xml;

namespace IoT
{
    /// <summary>
    /// A device's energy policy:
    /// &lt;energypolicy&gt;&lt;maxnumberons&gt;3&lt;/maxnumberons&gt;&lt;/energypolicy&gt;
    /// maxnumberons is the number of times a day the device may be turned on; without it the
    /// number is not limited.
    /// </summary>
    public class EnergyPolicy
    {
        private XmlDocument m_policy;
        private bool m_limitnumberons = false;
        private int m_maxnumberons = 0;

        /// <summary>
        /// Create the policy from a loaded policy document
        /// </summary>
        /// <param name="policy">document with root energypolicy</param>
        public EnergyPolicy(XmlDocument policy)
        {
            if (policy == null || policy.DocumentElement == null || policy.DocumentElement.Name != "energypolicy")
                throw new XmlException("Not an energy policy, the root element must be energypolicy");

            XmlNode maxnumberons = policy.DocumentElement.SelectSingleNode("maxnumberons");
            if (maxnumberons != null && maxnumberons.InnerText.Trim() != "")
            {
                m_maxnumberons = Int32.Parse(maxnumberons.InnerText.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture);
                m_limitnumberons = true;
            }

            m_policy = policy;
        }

        /// <summary>
        /// Create the policy from xml text
        /// </summary>
        /// <param name="policyxml">the policy xml</param>
        /// <returns>the policy</returns>
        public static EnergyPolicy LoadFromXml(string policyxml)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(policyxml);
            return new EnergyPolicy(doc);
        }

        /// <summary>
        /// Load the policy from a file or url
        /// </summary>
        /// <param name="url">file name or url of the policy</param>
        /// <returns>the policy</returns>
        public static EnergyPolicy LoadFromURL(string url)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(url);
            return new EnergyPolicy(doc);
        }

        /// <summary>
        /// The policy as xml text
        /// </summary>
        public string GetXml()
        {
            return m_policy.DocumentElement.OuterXml;
        }

        /// <summary>
        /// Check if the device may be turned on a given number of times today
        /// </summary>
        /// <param name="numberons">number of times turned on, including the one asked for</param>
        /// <returns>true if the policy allows it</returns>
        public bool CheckNumberOnsAllowed(int numberons)
        {
            if (!m_limitnumberons)
                return true;
            return numberons <= m_maxnumberons;
        }
    }
}
