/*
 * Response to GetTagProfile, carrying the whole profile with its tag types.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    public class GetTagProfileResponse 
    {
        public TagProfileDto Profile { get; set; }
    }
}
