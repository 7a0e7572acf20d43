/*
 * One page of profile search results, each item written as a TagProfileSearchResItem element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    public class SearchTagProfileResponse : SearchResponse
    {
        [XmlArrayItem("TagProfileSearchResItem")]
        public List<TagProfileSearchResItemDto> ResultSet { get; set; }
    }
}
