/*
 * Paging fields shared by search responses, such as SearchTagProfileResponse.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    public class SearchResponse
    {
        public int PageIndex { get; set; }
        public int PageCnt { get; set; }
    }
}
