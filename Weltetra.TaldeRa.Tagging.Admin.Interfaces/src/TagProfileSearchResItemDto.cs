/*
 * One search hit: a profile's Id, name and description, without tag types.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    public class TagProfileSearchResItemDto 
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
