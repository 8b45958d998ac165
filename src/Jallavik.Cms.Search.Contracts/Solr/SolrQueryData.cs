/*
 * Highlighting and faceting settings for queries, with a copy constructor that clones another
 * instance.
 */
using System.Collections.Generic;

namespace Jallavik.Cms.Search.Contracts.Solr
{
    public class SolrQueryData
    {
        public SolrQueryData()
        {
        }

        /// <summary>
        /// A null source leaves every property at its default. The highlight field list is copied
        /// into a new list, so later edits to one side do not reach the other. A null list stays
        /// null.
        /// </summary>
        public SolrQueryData(SolrQueryData data)
        {
            if (data != null)
            {
                FacetMinCount = data.FacetMinCount;
                FacetSorting = data.FacetSorting;
                HighlightCount = data.HighlightCount;
                HighlightMarker = data.HighlightMarker;

                if (data.HighlightFields != null)
                {
                    HighlightFields = new List<string>(data.HighlightFields);
                }
            }
        }

        public string HighlightMarker { get; set; }
        public int HighlightCount { get; set; }
        public int FacetMinCount { get; set; }
        public FacetSortMode FacetSorting { get; set; }
        public List<string> HighlightFields { get; set; }
    }
}
