/*
 * Holds what all site parsers share: one HTTP client for every instance and the category service
 * passed to the constructor. GetArticle creates an empty ArticleEntity and lets the subclass's
 * GetArticleContent fill it from the link, so any field the subclass leaves unset stays null.
 */
namespace SERP.ContentService.Crawler
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading.Tasks;
    using SERP.BaseCategory.Business;
    using SERP.ContentService.Entities;
    /// <summary>
    /// Base of the site parsers: keeps the category service and fetches pages over HTTP.
    /// </summary>
    public abstract class BaseParser
    {
        /// <summary>
        /// Static, so all parser instances and calls share one client.
        /// </summary>
        private static readonly HttpClient Client = new HttpClient();
        protected readonly IBaseCategoryService baseCategory;

        protected BaseParser(IBaseCategoryService baseCategory)
        {
            this.baseCategory = baseCategory;
        }

        public abstract Task<IEnumerable<CrawlUrl>> GetArticleLinks(CrawlUrl startUrl);

        public async Task<ArticleEntity> GetArticle(CrawlUrl link)
        {
            var article = new ArticleEntity();
            await GetArticleContent(article, link);
            return article;
        }

        protected abstract Task GetArticleContent(ArticleEntity article, CrawlUrl link);

        protected abstract DateTime? GetPublishOnDate(string publishOnDateText);

        protected Task<string> GetRawHtmlContent(string url)
        {
            // The returned task faults with HttpRequestException when the response status is not a
            // success code.
            return Client.GetStringAsync(url);
        }
    }
}
