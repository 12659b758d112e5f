/*
 * Holds HTTP-style cache response directives as serializable objects and renders them as a
 * Cache-Control header value. Every new instance starts with the public and max-age=60 directives,
 * and ToString joins whatever directives the list holds at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace IoT
{
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "http://melvara.org/IoTEntity/1.0")]
    [System.Xml.Serialization.XmlRoot("CacheControl", Namespace = "http://melvara.org/IoTEntity/1.0", IsNullable = false)]
    public class CacheControl
    {
        private List<CacheResponseDirective> _cacheResponseDirectivesField;

        public CacheControl() {
            CacheResponseDirectives = new List<CacheResponseDirective>
                {
                    new CacheResponseDirective
                        {
                            property = "public",
                            TypeId = ""
                        },
                    new CacheResponseDirective
                        {
                            property = "max-age",
                            TypeId = "60"
                        }
                };
        }

        [XmlElement(ElementName = "CacheResponseDirective", IsNullable = false)]
        public List<CacheResponseDirective> CacheResponseDirectives {
            get { return _cacheResponseDirectivesField; }
            set { _cacheResponseDirectivesField = value; }
        }

        public override string ToString() 
        {
            // Joins directives with commas and adds =value only when TypeId is non-empty. With the
            // defaults, the result goes "" to "public" to "public,max-age=60".
            return CacheResponseDirectives.Aggregate(string.Empty, (x, y) => (x.Length > 0 ? x + "," : x) + y.property + (string.IsNullOrEmpty(y.TypeId) ? "" : "=" + y.TypeId));
        }
    }

    /// <summary>
    /// Writes the directive name as the directive attribute and its value as element text, in the
    /// urn:almanac-extensions namespace rather than the entity namespace.
    /// </summary>
    [System.Serializable]
    [System.Xml.Serialization.XmlType(Namespace = "urn:almanac-extensions")]
    [System.Xml.Serialization.XmlRoot("CacheResponseDirective", Namespace = "urn:almanac-extensions", IsNullable = false)]
    public class CacheResponseDirective
    {
        [XmlAttribute(AttributeName = "directive")]
        public string property;

        [XmlText]
        public string TypeId;
    }
}
