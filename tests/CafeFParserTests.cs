/*
 * Runs CafeFParser against HTML pages read from the cafef folder beside the test binaries. A
 * static constructor starts a local HttpListener before any test runs, and each test then fetches
 * its page from that listener over HTTP. The tests pin down link order and the category data each
 * link carries, full article reading, and which fields stay null for tag.html and brief.html.
 */
namespace SERP.ContentService.Crawler.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using Xunit;
    /// <summary>
    /// Runs CafeFParser against the stand-in pages, served here on localhost.
    /// </summary>
    public class CafeFParserTests
    {
        /// <summary>
        /// Must end in a slash, because HttpListener prefixes require one and the tests append file
        /// names directly.
        /// </summary>
        private const string Site = "http://localhost:8123/";

        static CafeFParserTests()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(Site);
            listener.Start();
            // The loop runs in the background for the life of the process, answering one request
            // at a time.
            Task.Run(async () =>
            {
                while (true)
                {
                    var context = await listener.GetContextAsync();
                    // Maps the request path to a file, so /article.html reads cafef/article.html;
                    // LocalPath drops the query string, so article.html?2 serves the same file.
                    string path = Path.Combine(AppContext.BaseDirectory, "cafef", context.Request.Url.LocalPath.TrimStart('/'));
                    // Sends the whole file as the body and closes the response; false returns
                    // without waiting for the send to finish.
                    context.Response.Close(File.ReadAllBytes(path), false);
                }
            });
        }

        [Fact]
        public async Task GetArticleLinksReturnsEverySectionOnce()
        {
            var links = (await new CafeFParser(null).GetArticleLinks(new CrawlUrl(7, "stocks", Site + "category.html"))).ToList();
            var hrefs = new[] { "article.html", "article.html?2", "article.html?3", "tag.html" };
            // The links must match these four absolute URLs in this exact order and count, so a
            // repeated or extra link fails.
            Assert.Equal(hrefs.Select(x => Site + x), links.Select(x => x.Url));
            // Each link must carry the start URL's application id and category alias.
            Assert.All(links, x => Assert.Equal((7, "stocks"), (x.ApplicationId, x.CategoryAlias)));
        }

        [Fact]
        public async Task GetArticleReadsTheArticlePage()
        {
            var article = await new CafeFParser(null).GetArticle(new CrawlUrl(7, "stocks", Site + "article.html"));
            Assert.Equal(("Title", "Lead", "<p>Body</p>", "/pic.jpg"), (article.Title, article.Lead, article.ArticleContent, article.ImageUrl));
        }

        [Fact]
        public async Task GetArticleLeavesAPageWithoutTitleUnread()
        {
            var article = await new CafeFParser(null).GetArticle(new CrawlUrl(7, "stocks", Site + "tag.html"));
            // The parser sets none of the four fields for this page.
            Assert.Equal((null, null, null, null), (article.Title, article.Lead, article.ArticleContent, article.ImageUrl));
        }

        [Fact]
        public async Task GetArticleReadsATitleWithoutLeadOrBody()
        {
            var article = await new CafeFParser(null).GetArticle(new CrawlUrl(7, "stocks", Site + "brief.html"));
            Assert.Equal(("Brief", null, null, null), (article.Title, article.Lead, article.ArticleContent, article.ImageUrl));
        }
    }
}
