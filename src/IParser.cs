namespace SERP.ContentService.Crawler
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using SERP.ContentService.Entities;
    /// <summary>
    /// A site parser as the crawler calls it.
    /// </summary>
    public interface IParser
    {
        Task<IEnumerable<CrawlUrl>> GetArticleLinks(CrawlUrl startUrl);

        Task<ArticleEntity> GetArticle(CrawlUrl link);
    }
}
