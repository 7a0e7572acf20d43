/*
 * Pairs a comment pattern and template with the file extensions they apply to; each extension is
 * written as an Extension element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlRoot("LineCommentFormat")]
    public class LineCommentFormatDto
    {
        public String Regex { get; set; }

        [XmlArrayItem("Extension")]
        public List<String> SupportedFileExtensions { get; set; }

        public String LineCommentTemplate { get; set; }
    }
}
