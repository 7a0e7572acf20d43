/*
 * Messages for GetLineCommentFormats: the request carries no fields, and each returned format is
 * written as a LineCommentFormat element.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    public class GetLineCommentFormatsRequest
    {
    }

    public class GetLineCommentFormatsResponse
    {
        [XmlArrayItem("LineCommentFormat")]
        public List<LineCommentFormatDto> Formats { get; set; }
    }
}
