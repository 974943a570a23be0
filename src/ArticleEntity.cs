namespace SERP.ContentService.Entities
{
    /// <summary>
    /// An article read from its page.
    /// </summary>
    public class ArticleEntity
    {
        public string Title { get; set; }

        public string Lead { get; set; }

        public string ArticleContent { get; set; }

        public string ImageUrl { get; set; }
    }
}
