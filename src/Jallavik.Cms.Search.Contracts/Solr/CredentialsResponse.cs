/*
 * Reports an outcome with a validity flag, a critical-failure flag, and lists of successful and
 * failed entries, both of which start empty.
 */
namespace Jallavik.Cms.Search.Contracts.Solr
{
    using System.Collections.Generic;

    public class CredentialsResponse
    {
        public CredentialsResponse()
        {
            Successful = new List<string>();
            Failed = new List<string>();
        }

        public bool IsValid { get; set; }
        public bool CriticalFailure { get; set; }
        public List<string> Successful { get; set; }
        public List<string> Failed { get; set; }
    }
}
