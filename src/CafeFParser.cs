/*
 * Gathers article links from a news category page and fills article fields from each article page.
 * Both paths fetch raw HTML through the base class and parse it with AngleSharp. Links come from
 * four CSS-selected page sections and are made absolute against the start URL's host; publish
 * dates are not parsed here.
 */
namespace SERP.ContentService.Crawler
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using AngleSharp;
    using AngleSharp.Dom;
    using SERP.BaseCategory.Business;
    using SERP.ContentService.Entities;
    public class CafeFParser : BaseParser, IParser
    {
        public CafeFParser(IBaseCategoryService baseCategory) : base(baseCategory)
        {

        }
        public override async Task<IEnumerable<CrawlUrl>> GetArticleLinks(CrawlUrl startUrl)
        {
            List<CrawlUrl> res = new List<CrawlUrl>();
            Uri myUri = new Uri(startUrl.Url);
            string domain = myUri.GetLeftPart(UriPartial.Authority);
            string raw = await GetRawHtmlContent(startUrl.Url);
            var document = await BrowsingContext.New(Configuration.Default)
                    .OpenAsync(req => req.Content(raw.Replace("\n", "").Replace("\r", "")));

            var firstItem = document.QuerySelectorAll("div.firstitem h2 a").Attr("href");
            res.AddRange(firstItem.Select(x => new CrawlUrl(startUrl.ApplicationId, startUrl.CategoryAlias, domain + x)));
            var secondItem = document.QuerySelectorAll("div.cate-hl-row2.mgt20 h3 a").Attr("href");
            res.AddRange(secondItem.Select(x => new CrawlUrl(startUrl.ApplicationId, startUrl.CategoryAlias, domain + x)));
            var mostView = document.QuerySelectorAll("div.cate-mostview ul li a").Attr("href");
            res.AddRange(mostView.Select(x => new CrawlUrl(startUrl.ApplicationId, startUrl.CategoryAlias, domain + x)));
            var hashTags = document.QuerySelectorAll("div.tagnamecate-wrapper ul.list-tagnamecate li a").Attr("href");
            res.AddRange(hashTags.Select(x => new CrawlUrl(startUrl.ApplicationId, startUrl.CategoryAlias, domain + x)));
            // Drops duplicate URLs, keeping the first CrawlUrl for each; GroupBy preserves
            // first-seen order, so featured links stay ahead of most-viewed and tag links.
            return res.GroupBy(p => p.Url).Select(g => g.First()).ToList();
        }

        protected override async Task GetArticleContent(ArticleEntity article, CrawlUrl link)
        {
            string raw = await GetRawHtmlContent(link.Url);
            var document = await BrowsingContext.New(Configuration.Default)
                    .OpenAsync(req => req.Content(raw));
            // Without a non-blank title the method returns and leaves the article untouched.
            if (String.IsNullOrWhiteSpace(document.QuerySelector("div.content_cate h1.title")?.InnerHtml))
            {

                return;
            }

            article.Title = document.QuerySelector("div.content_cate h1.title")?.InnerHtml;
            // A page with a title but no sapo or mainContent leaves Lead or body null.
            article.Lead = document.QuerySelector("div.content_cate h2.sapo")?.InnerHtml;
            article.ArticleContent = document.QuerySelector("div.content_cate div.contentdetail #mainContent")?.InnerHtml;
            // The image is read from a different selector than the text fields, and ImageUrl is
            // set only when that src is non-blank, so otherwise any earlier value stays.
            if (!String.IsNullOrWhiteSpace(document.QuerySelector("section .main-content article.fck_detail img")?.GetAttribute("src")))
            {
                article.ImageUrl = document.QuerySelector("section .main-content article.fck_detail img").GetAttribute("src");
            }

        }

        /// <summary>
        /// Always returns null whatever text is passed.
        /// </summary>
        protected override DateTime? GetPublishOnDate(string publishOnDateText)
        {

            return null;
        }
    }
}
