/*
 * Provides extension helpers for exception text and UTC time strings, plus the Meta key/value
 * element used by entities and properties. The time helpers convert between strings and UTC
 * DateTime values in a fixed ISO-style format with milliseconds and a Z suffix.
 */
using System;
using System.Text;
using System.Xml;
using System.Runtime.Serialization;

namespace IoT
{
//----------------------------------------------------------------------------------------------------------
//----------------------------------------------------------------------------------------------------------
// Extension methods
//----------------------------------------------------------------------------------------------------------
//----------------------------------------------------------------------------------------------------------
    public static class ExtensionMethods
    {
        /// <summary>
        /// Walks the exception and then each inner exception, from outermost to innermost. It
        /// writes the message, source and stack trace of each, with an " InnerException: "
        /// separator line between them.
        /// </summary>
        public static string ToRecursiveErrorString(this Exception exception) {
            var sb = new StringBuilder();
            var ex = exception;
            while (ex != null) {
                sb.AppendLine(ex.Message);
                sb.AppendLine(ex.Source);
                sb.AppendLine(ex.StackTrace);
                ex = ex.InnerException;
                if (ex != null) sb.AppendLine(" InnerException: ");
            }
            return sb.ToString();
        }

        public static DateTime ToLsTime(this string dateTimeString)
        {
            DateTime result = DateTime.UtcNow;
            // On success the parsed value is converted to UTC, and a value of unspecified kind is
            // treated as local time. On failure the current UTC time is returned instead of an
            // error.
            if (DateTime.TryParse(dateTimeString, out result))
            {
                return result.ToUniversalTime();
            }
            return DateTime.UtcNow;
        }

        public static string ToLsString(this DateTime time) {
            // SpecifyKind only relabels the value as UTC without shifting it, so a local time
            // prints its local clock reading followed by Z.
            return DateTime.SpecifyKind(time, DateTimeKind.Utc).ToString("yyyy-MM-ddTHH:mm:ss.fffZ");
        }
    }

    [System.Serializable]
    [DataContract]
    [System.Xml.Serialization.XmlRoot("Meta", Namespace = "http://melvara.org/IoTEntity/1.0", IsNullable = false)]
    [System.Xml.Serialization.XmlType(Namespace = "http://melvara.org/IoTEntity/1.0")]
    public class Meta
    {
        /// <summary>
        /// With no name given, the attribute is named property, and Value becomes the element text.
        /// </summary>
        [DataMember]
        [System.Xml.Serialization.XmlAttribute()]
        public string property;

        [DataMember]
        [System.Xml.Serialization.XmlText()]
        public string Value;
    }
}
