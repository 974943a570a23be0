namespace SERP.BaseCategory.Business
{
    /// <summary>
    /// The crawler's category service, handed to each parser.
    /// </summary>
    public interface IBaseCategoryService
    {
    }
}
