/*
 * Names the profile to fetch; the XML element keeps the lowercase name profileId.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    public class GetTagProfileRequest
    {
        public string profileId {get;set;}
    }
}
