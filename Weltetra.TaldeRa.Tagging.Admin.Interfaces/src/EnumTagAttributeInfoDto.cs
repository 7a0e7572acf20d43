/*
 * Describes an enumerated tag attribute whose allowed values are listed by name, each with a
 * description; XmlType gives the XML names EnumValue and EnumTagAttribute.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlType("EnumValue")]
    public class EnumeratedTagAttributeValueDto
    {
        public String Name { get; set; }
        public String Description { get; set; }
    }

    [XmlType("EnumTagAttribute")]
    public class EnumTagAttributeInfoDto : TagAttributeInfoDto
    {
        public List<EnumeratedTagAttributeValueDto> Values { get; set; }
    }
}
