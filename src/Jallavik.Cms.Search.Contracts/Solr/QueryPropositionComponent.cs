/*
 * Defines two shapes for the same kind of settings, a handler name plus named entries each flagged
 * as default or not. QueryPropositionComponent and QueryPropositionSettingData map to XML with
 * root SolrExtendedConfiguration through XmlSerializer attributes, while QueryPropositionSettings
 * and QueryPropositionDictionary are data contracts. Nothing here converts between the two shapes.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using Jallavik.Cms.Search;

    [Serializable]
    [XmlRoot(ElementName = "SolrExtendedConfiguration")]
    public class QueryPropositionComponent
    {
        public QueryPropositionComponent()
        {
            RequestHandlerName = string.Empty;
            QueryPropositionSettings = new List<QueryPropositionSettingData>();
        }

        /// <summary>
        /// Serializes the list as a wrapper element with one child per entry, for example
        /// &lt;QueryPropositionSettings&gt;&lt;QueryPropositionSettingData&gt;&lt;Name&gt;a&lt;/Name&gt;&lt;IsDefault&gt;true&lt;/IsDefault&gt;&lt;/QueryPropositionSettingData&gt;&lt;/QueryPropositionSettings&gt;.
        /// </summary>
        [XmlArray("QueryPropositionSettings")]
        [XmlArrayItem("QueryPropositionSettingData")]
        public List<QueryPropositionSettingData> QueryPropositionSettings { get; set; }

        [XmlElement("RequestHandlerName")]
        public string RequestHandlerName {get; set;}
    }

    [Serializable]
    [DataContract]
    public class QueryPropositionDictionary
    {
        public QueryPropositionDictionary()
        {
            DictionaryName = string.Empty;
            IsDefault = false;
        }

        /// <summary>
        /// Stores both values as given; a null name is kept as null.
        /// </summary>
        public QueryPropositionDictionary(string dictionaryName, bool isDefault)
        {
            DictionaryName = dictionaryName;
            IsDefault = isDefault;
        }

        [DataMember]
        public string DictionaryName { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }
    }

    [Serializable]    
    public class QueryPropositionSettingData
    {
        public QueryPropositionSettingData()
        {
            SpellCheckerName = string.Empty;
            IsDefault = false;
        }

        /// <summary>
        /// The XML element is named Name, not SpellCheckerName, so documents have to use
        /// &lt;Name&gt;.
        /// </summary>
        [XmlElement("Name")]
        public string SpellCheckerName {get; set;}

        [XmlElement("IsDefault")]
        public bool IsDefault {get; set; }
    }

    [Serializable]
    [DataContract]
    public class QueryPropositionSettings
    {
        public QueryPropositionSettings()
        {
            HandlerName = string.Empty;            
            Dictionary = new List<QueryPropositionDictionary>();
        }

        /// <summary>
        /// With a null source, HandlerName and Dictionary stay null, unlike the parameterless
        /// constructor, which sets an empty string and an empty list. Dictionary also stays null
        /// when the source's list is null.
        /// </summary>
        public QueryPropositionSettings(QueryPropositionSettings data)
        {
            if (data != null)
            {
                HandlerName = data.HandlerName;
                
                if (data.Dictionary != null)
                {
                    // Builds a new list, so adding to or removing from one list leaves the other
                    // unchanged, but the QueryPropositionDictionary objects in it are the same
                    // instances, so editing an entry shows in both.
                    Dictionary = new List<QueryPropositionDictionary>(data.Dictionary);
                }
            }
        }

        [DataMember]
        public string HandlerName { get; set; }

        [DataMember]
        public List<QueryPropositionDictionary> Dictionary { get; set; }
    }
}
