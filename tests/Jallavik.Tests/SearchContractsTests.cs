/*
 * Checks the search contract types against a live database and in memory. It covers crawl flags
 * stored through the host connection string, core names derived from a database's server and name,
 * and the XML round trip of the two extended configuration types. It also covers merging Solr
 * cluster state by host, copying a site registration request, and the text forms of a registration
 * response and a cluster state request. Only the crawl flag tests touch the database, and they
 * reset the flags first so state left by earlier runs cannot decide the result. Sharing the
 * Jallavik collection with the workflow tests keeps them from running in parallel with each other.
 */
namespace Jallavik.Tests
{
    using System.Collections.Generic;
    using Jallavik.Cms.Search.Contracts;
    using Jallavik.Cms.Search.Contracts.Solr;
    using Xunit;

    [Collection("Jallavik")]
    public class SearchContractsTests
    {
        [Fact]
        public void CrawlFlagsSetACombinedValueAndReadItBack()
        {
            CrawlFlags flags = CrawlFlags.Create(HostFixture.ConnectionString);
            // Reset with no argument clears every kind, so the assertions below see only what this
            // test sets.
            flags.Reset();

            // CrawlType is a flags value: one Set call with Content | Users marks both kinds, and
            // Get splits the stored value back into one bool per kind.
            flags.Set(CrawlType.Content | CrawlType.Users);

            Dictionary<CrawlType, bool> pending = flags.Get();
            Assert.True(pending[CrawlType.Content]);
            Assert.True(pending[CrawlType.Users]);
            // A kind left out of the combined value reads as false, so Set does not mark every
            // kind.
            Assert.False(pending[CrawlType.CommunityGroups]);
        }

        [Fact]
        public void CrawlFlagsLeaveUnnamedKindsAloneAndClearOnAResetRead()
        {
            CrawlFlags flags = CrawlFlags.Create(HostFixture.ConnectionString);
            flags.Reset();
            flags.Set(CrawlType.Users);
            // Users still reads true after a second Set for CommunityGroups, so Set adds to the
            // stored flags rather than replacing them.
            flags.Set(CrawlType.CommunityGroups);
            Assert.True(flags.Get()[CrawlType.Users]);

            // All marks every kind; Reset with one kind then clears only that kind and leaves the
            // others pending.
            flags.Set(CrawlType.All);
            flags.Reset(CrawlType.Users);
            // Get(true) returns the pending flags as they were and clears them in the same call;
            // the final plain Get shows every kind false afterwards.
            Dictionary<CrawlType, bool> pending = flags.Get(true);
            Assert.True(pending[CrawlType.Content]);
            Assert.False(pending[CrawlType.Users]);
            Assert.True(pending[CrawlType.CommunityGroups]);

            Assert.All(flags.Get().Values, Assert.False);
        }

        [Fact]
        public void CoreNameIsTheSameFromAConnectionStringOrItsServerAndDatabase()
        {
            // The server keeps its port suffix, and both parts keep the case written in the
            // connection string; the parts constructor gets the same server and database in lower
            // case.
            CoreName fromConnection = new CoreName("Data Source=SRV01,1433;Initial Catalog=JallavikDb;User ID=sa;Password=secret");
            CoreName fromParts = new CoreName("srv01,1433", "jallavikdb");

            Assert.Equal("SRV01,1433", fromConnection.DatabaseServer);
            Assert.Equal("JallavikDb", fromConnection.DatabaseName);
            // The expected eight-character value pins the derivation, so a changed formula fails
            // here.
            Assert.Equal("2c32386c", fromConnection.Name);
            // Equal names from both constructors show that the name ignores the case of server and
            // database, while the next line shows a different database gives a different name.
            Assert.Equal(fromConnection.Name, fromParts.Name);
            Assert.NotEqual(fromConnection.Name, new CoreName("srv01,1433", "otherdb").Name);
        }

        [Fact]
        public void ExtendedConfigurationsGoToXmlAndBack()
        {
            SolrExtendedConfiguration solr = new SolrExtendedConfiguration();
            solr.IdField = "id";
            solr.Highlighting = new List<string> { "title", "body" };
            solr.QueryPropositionComponent = new QueryPropositionComponent();
            solr.QueryPropositionComponent.RequestHandlerName = "/suggest";
            // A scalar, a list and a nested component holding its own list are filled, so the
            // round trip covers each kind of member.
            solr.QueryPropositionComponent.QueryPropositionSettings.Add(new QueryPropositionSettingData { SpellCheckerName = "default", IsDefault = true });

            // The Solr XML writes each highlighting entry as its own Field element under
            // Highlighting and declares no namespaces.
            string solrXml = SolrExtendedConfiguration.ToXml(solr);
            Assert.Contains("<Highlighting>", solrXml);
            Assert.Contains("<Field>body</Field>", solrXml);
            Assert.DoesNotContain("xmlns", solrXml);
            SolrExtendedConfiguration solrBack = SolrExtendedConfiguration.FromXml(solrXml);
            Assert.Equal("id", solrBack.IdField);
            // List order survives the round trip: title stays before body.
            Assert.Equal(new[] { "title", "body" }, solrBack.Highlighting);
            Assert.Equal("/suggest", solrBack.QueryPropositionComponent.RequestHandlerName);
            Assert.Equal("default", Assert.Single(solrBack.QueryPropositionComponent.QueryPropositionSettings).SpellCheckerName);

            SearchExtendedConfiguration search = new SearchExtendedConfiguration { QuerySuggestionServiceEndpoint = "http://suggest", QueryStatisticsServiceEndpoint = "http://stats" };
            // Unlike the Solr form, this XML starts with a declaration, uses SearchConfiguration
            // as its root and names the suggestion element QuerySuggestionSvc rather than after
            // the property.
            string searchXml = SearchExtendedConfiguration.ToXml(search);
            Assert.StartsWith("<?xml", searchXml);
            Assert.Contains("<SearchConfiguration>", searchXml);
            Assert.Contains("<QuerySuggestionSvc>http://suggest</QuerySuggestionSvc>", searchXml);
            SearchExtendedConfiguration searchBack = SearchExtendedConfiguration.FromXml(searchXml);
            // Reading back checks the stats endpoint, which the string checks above did not cover.
            Assert.Equal("http://stats", searchBack.QueryStatisticsServiceEndpoint);
        }

        [Fact]
        public void ClusterStateKeepsOneEntryPerHostAndTheOtherHalfOfItsStatus()
        {
            SolrClusterState cluster = new SolrClusterState();
            SolrProcessState process = new SolrProcessState { Endpoint = "http://node-a:8983" };
            SolrNodeState node = new SolrNodeState { Host = "node-a", IsLeader = true };

            // Host keys match without case: Node-A and NODE-A land in one entry stored under
            // node-a, so that host's process state and core state end up side by side.
            cluster.SetProcessStateForHost("Node-A", process);
            cluster.SetCoreStateForHost("NODE-A", node);
            cluster.SetCoreStateForHost("node-b", new SolrNodeState());

            // The test expects the keys in the order the hosts were first added.
            Assert.Equal(new[] { "node-a", "node-b" }, cluster.SolrNodeSearchState.Keys);
            Assert.Same(node, cluster.SolrNodeSearchState["node-a"].SolrNodeState);
            Assert.Same(process, cluster.SolrNodeSearchState["node-a"].SolrProcessState);
            // node-b was only given a core state, yet its process state is an empty object rather
            // than null, so Endpoint can be read without a null check.
            Assert.Null(cluster.SolrNodeSearchState["node-b"].SolrProcessState.Endpoint);
        }

        [Fact]
        public void RegistrationRequestCopySharesNoSettingsObject()
        {
            SolrSiteRegistrationRequest request = new SolrSiteRegistrationRequest();
            request.ConnectionString = "Data Source=srv;Initial Catalog=db";
            request.CrawlInterval = 15;
            request.IsAuxilaryRegistration = true;
            request.CrawlFilter = new CrawlFilter { IncludeDocuments = true };
            request.QueryConfiguration = new SolrQueryData { HighlightFields = new List<string> { "title" } };
            request.BlobStorageData = new SolrBlobStorageData { BucketName = "assets", Type = SolrBlobStorageType.None };

            // The copy carries over every scalar and gets its own nested settings objects, so
            // edits to the copy do not reach the original.
            SolrSiteRegistrationRequest copy = new SolrSiteRegistrationRequest(request);
            // Adding to the copy's list must leave the original's list with one entry, which the
            // Single check below confirms.
            copy.QueryConfiguration.HighlightFields.Add("body");

            Assert.Equal(request.ConnectionString, copy.ConnectionString);
            Assert.Equal(15, copy.CrawlInterval);
            Assert.True(copy.IsAuxilaryRegistration);
            Assert.NotSame(request.CrawlFilter, copy.CrawlFilter);
            Assert.True(copy.CrawlFilter.IncludeDocuments);
            Assert.Equal("assets", copy.BlobStorageData.BucketName);
            Assert.Single(request.QueryConfiguration.HighlightFields);
            // QueryCompletionConfiguration was never set on the original, yet the copy holds an
            // object whose HandlerName is null.
            Assert.Null(copy.QueryCompletionConfiguration.HandlerName);
        }

        [Fact]
        public void ResponseAndClusterRequestRenderAsText()
        {
            SolrSiteRegistrationResponse response = new SolrSiteRegistrationResponse { Success = true };
            // Replacing CRLF with LF makes the expectation hold whatever newline ToString writes;
            // with no error the code prints as None and no Details block appears.
            Assert.Equal("Site Registration Response | Success: True\nError Code: None\n", response.ToString().Replace("\r\n", "\n"));

            response.Success = false;
            response.ErrorCode = SiteRegistrationErrorCode.CreateCoreFailed;
            response.Details.Add("core exists");
            // An error code prints in upper snake case, and each detail follows a Details: line on
            // its own line.
            Assert.Equal("Site Registration Response | Success: False\nError Code: CREATE_CORE_FAILED\nDetails:\ncore exists\n", response.ToString().Replace("\r\n", "\n"));

            SolClusterStateRequest request = new SolClusterStateRequest { CoreName = "a b&c" };
            // The request renders as form-encoded query text: the space becomes + and the
            // ampersand %26, so a core name cannot split the parameter list; IsPeerRequest shows
            // False when unset.
            Assert.Equal("CoreName=a+b%26c&IsPeerRequest=False", request.ToString());
        }
    }
}
