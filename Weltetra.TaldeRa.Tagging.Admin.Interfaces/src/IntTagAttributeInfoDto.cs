/*
 * Describes an integer tag attribute whose Minimum and Maximum are nullable, so either bound may
 * be omitted.
 */
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlType("IntTagAttribute")]
    public class IntTagAttributeInfoDto : TagAttributeInfoDto
    {
        public int? Minimum { get; set; }

        public int? Maximum { get; set; }
    }
}
