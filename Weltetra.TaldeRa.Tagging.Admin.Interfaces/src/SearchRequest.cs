/*
 * Paging fields shared by search requests, such as SearchTagProfileRequest.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    public class SearchRequest
    {
        public int Page { get; set; }
        public int PageSize { get; set; }
    }
}
