/*
 * Describes a float tag attribute whose Minimum and Maximum are nullable, so either bound may be
 * omitted.
 */
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlType("FloatTagAttribute")]
    public class FloatTagAttributeInfoDto : TagAttributeInfoDto
    {
        public float? Minimum { get; set; }

        public float? Maximum { get; set; }
    }
}
