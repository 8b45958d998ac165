/*
 * Names two int provider kinds as constants, 0 and 1, rather than as an enum.
 */
namespace Jallavik.Cms.Search.Contracts
{
    public class SearchProviderType
    {
        public const int MsSearchServer = 0;
        public const int MsFast = 1;
    }
}
