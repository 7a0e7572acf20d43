/*
 * Profile search criteria added to the inherited Page and PageSize fields.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    public class SearchTagProfileRequest : SearchRequest
    {
        public string NameStartPart { get; set; }
        public string Creator { get; set; }
    }
}
