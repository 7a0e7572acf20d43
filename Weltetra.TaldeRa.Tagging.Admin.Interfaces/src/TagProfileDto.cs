/*
 * A tag profile returned by GetTagProfile; XmlRoot applies only when it is the document root.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlRoot("TagProfile")]
    public class TagProfileDto
    {
        public String Name { get; set; }
        public String Description { get; set; }
        public List<TagTypeDto> TagTypes { get; set; }
    }
}
