/*
 * Maps an XML document whose root is SearchConfiguration to two endpoint strings and back, using
 * XmlSerializer. FromXml and ToXml pass straight through to generic private helpers, which create
 * a serializer for the type on each call and work on in-memory strings only.
 */
namespace Jallavik.Cms.Search.Contracts
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml.Serialization;

    [Serializable]
    [XmlRoot(ElementName = "SearchConfiguration")]
    public class SearchExtendedConfiguration
    {        
        [XmlElement(ElementName="QuerySuggestionSvc")]
        public string QuerySuggestionServiceEndpoint { get; set; }

        [XmlElement(ElementName = "QueryStatisticsSvc")]
        public string QueryStatisticsServiceEndpoint { get; set; }                

        public static SearchExtendedConfiguration FromXml(string xml)
        {
            return Deserialize<SearchExtendedConfiguration>(xml);
        }

        public static string ToXml(SearchExtendedConfiguration component)
        {
            return Serialize<SearchExtendedConfiguration>(component);
        }        

        /// <summary>
        /// Writes into a StringBuilder through a StringWriter; because a StringWriter reports
        /// UTF-16, the XML declaration in the result names utf-16.
        /// </summary>
        private static string Serialize<T>(T data) where T : class
        {
            StringBuilder builder = new StringBuilder();

            using (StringWriter writer = new StringWriter(builder))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                // Mapping the empty prefix to the empty namespace stops XmlSerializer from adding
                // xsi and xsd namespace declarations to the root element.
                XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                ns.Add(string.Empty, string.Empty);

                serializer.Serialize(writer, data, ns);
            }

            return builder.ToString();
        }

        /// <summary>
        /// A null xml string makes the StringReader constructor throw, and malformed XML makes
        /// Deserialize throw InvalidOperationException. The "as T" cast yields null instead of
        /// throwing when the result is not a T.
        /// </summary>
        private static T Deserialize<T>(string xml) where T : class
        {
            T component = default(T);

            using (StringReader reader = new StringReader(xml))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));

                component = serializer.Deserialize(reader) as T;
            }

            return component;
        }
    }
}
