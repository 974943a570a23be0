/*
 * Prints each article link found on the page named by the first argument, followed by that
 * article's four fields.
 */
#:project ../src/Crawler.csproj
using System;
using SERP.ContentService.Crawler;

var parser = new CafeFParser(null);
foreach (var link in await parser.GetArticleLinks(new CrawlUrl(1, "news", args[0])))
{
    Console.WriteLine(link.Url);
    var article = await parser.GetArticle(link);
    Console.WriteLine(String.Join("\n", article.Title, article.Lead, article.ArticleContent, article.ImageUrl));
}
