/*
 * A tag type within a profile: its insertion text and attributes, which may be any
 * TagAttributeInfoDto subclass registered by XmlInclude.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlType("TagType")]
    public class TagTypeDto
    {
        public String Name { get; set; }
        public String Description { get; set; }
        public String InsertionText { get; set; }
        public List<TagAttributeInfoDto> Attributes { get; set; }
    }
}
