namespace SERP.ContentService.Crawler
{
    /// <summary>
    /// A page to crawl, with the application and category it belongs to.
    /// </summary>
    public class CrawlUrl
    {
        public CrawlUrl(int applicationId, string categoryAlias, string url)
        {
            ApplicationId = applicationId;
            CategoryAlias = categoryAlias;
            Url = url;
        }

        public int ApplicationId { get; }

        public string CategoryAlias { get; }

        public string Url { get; }
    }
}
