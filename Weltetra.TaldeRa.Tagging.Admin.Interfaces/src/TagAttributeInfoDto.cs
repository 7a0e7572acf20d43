/*
 * Abstract base for tag attribute descriptions; XmlInclude lists the five subclasses so
 * XmlSerializer can handle them through this type, and a new subclass needs one too.
 */
using System;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlType("TagAttribute")]
    [XmlInclude(typeof(StringTagAttributeInfoDto))]
    [XmlInclude(typeof(IntTagAttributeInfoDto))]
    [XmlInclude(typeof(EnumTagAttributeInfoDto))]
    [XmlInclude(typeof(BoolTagAttributeInfoDto))]
    [XmlInclude(typeof(FloatTagAttributeInfoDto))]
    public abstract class TagAttributeInfoDto
    {
        public String Name { get; set; }
        public String Description { get; set; }
    }
}
