using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using Jallavik.Cms.Search.Contracts;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    /// <summary>
    /// Root of the extended search settings; it round-trips through FromXml and ToXml, so renaming
    /// an XmlElement or XmlArray name breaks XML already stored.
    /// </summary>
    [Serializable]
    [XmlRoot("SolrExtendedConfiguration")]
    public class SolrExtendedConfiguration
    {
        #region IdFieldTag

        /// <summary>
        /// ID of Field for autocompletion
        /// </summary>
        [XmlElement("IdField")]
        public String IdField { get; set; }
        #endregion

        #region Highlighting tag

        /// <summary>
        /// Serialized as a Highlighting element holding one Field element per entry, in list order.
        /// </summary>
        [XmlArrayItem("Field")]
        [XmlArray("Highlighting")]
        public List<string> Highlighting { get; set; }
        
        #endregion

        #region QueryPropositionTag

        /// <summary>
        /// Left null when the XML has no QueryPropositionComponent element.
        /// </summary>
        [XmlElement("QueryPropositionComponent")]
        public QueryPropositionComponent QueryPropositionComponent { get; set; }

        #endregion

       #region Serialization

        /// <summary>
        /// Creates a new SolrExtendedConfiguration object from an XML string.
        /// </summary>
        /// <param name="xml">A serialized SolrExtendedConfiguration object.</param>
        /// <returns>A new SolrExtendedConfiguration instance.</returns>
        public static SolrExtendedConfiguration FromXml(string xml)
        {
            // Returns null if the root deserializes to some other type; malformed XML throws from
            // XmlSerializer.
            return Deserialize<SolrExtendedConfiguration>(xml);
        }

        /// <summary>
        /// Serializes a SolrExtendedConfiguration object.
        /// </summary>
        /// <param name="component">The SolrExtendedConfiguration object to serialize.</param>
        /// <returns>A serialized SolrExtendedConfiguration string.</returns>
        public static string ToXml(SolrExtendedConfiguration component)
        {
            // Output carries no xmlns attributes on the root, so it can be compared or stored as
            // plain text.
            return Serialize<SolrExtendedConfiguration>(component);
        }

        /// <summary>
        /// Serializes an object.
        /// </summary>
        /// <typeparam name="T">The type of object to serialize.</typeparam>
        /// <param name="data">The object to serialize.</param>
        /// <returns>A serialized object string.</returns>
        private static string Serialize<T>(T data) where T : class
        {
            // The string is read back from the StringBuilder only after the writer is disposed,
            // once everything has been written.
            var sb = new StringBuilder();
            using (var writer = new StringWriter(sb))
            {
                // XmlSerializer builds a serializer for the type on each call; this helper creates
                // a new one every time.
                var serializer = new XmlSerializer(typeof(T));

                // An empty prefix mapped to an empty namespace stops the default xsi and xsd
                // declarations from being written.
                var xsn = new XmlSerializerNamespaces();
                xsn.Add(string.Empty, string.Empty);

                serializer.Serialize(writer, data, xsn);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Deserializes an object.
        /// </summary>
        /// <typeparam name="T">The type of object to deserialize.</typeparam>
        /// <param name="xml">A serialized object.</param>
        /// <returns>A deserialized object.</returns>
        private static T Deserialize<T>(string xml) where T : class
        {
            // Stays null unless the deserialized root can be cast to T.
            T result = default(T);
            using (var reader = new StringReader(xml))
            {
                var serializer = new XmlSerializer(typeof(T));
                // Using as instead of a cast gives null rather than an exception on a type
                // mismatch.
                result = serializer.Deserialize(reader) as T;
            }

            return result;
        }

        #endregion
    }
}
