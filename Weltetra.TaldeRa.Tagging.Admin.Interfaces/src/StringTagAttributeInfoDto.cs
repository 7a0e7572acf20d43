/*
 * Describes a string tag attribute whose Regex property holds a pattern string.
 */
using System;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlType("StringTagAttribute")]
    public class StringTagAttributeInfoDto : TagAttributeInfoDto
    {
        public String Regex { get; set; }
    }
}
