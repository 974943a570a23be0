#:project ../src/Crawler.csproj
using System;
using SERP.ContentService.Crawler;

var parser = new CafeFParser(null);
foreach (var link in await parser.GetArticleLinks(new CrawlUrl(1, "news", args[0])))
{
    Console.WriteLine(link.Url);
}
