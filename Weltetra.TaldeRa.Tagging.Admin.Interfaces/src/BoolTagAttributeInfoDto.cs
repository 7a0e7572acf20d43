/*
 * Marks a tag attribute as boolean; it adds nothing to the base fields.
 */
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.Tagging.Admin.Interfaces
{
    [XmlType("BoolTagAttribute")]
    public class BoolTagAttributeInfoDto : TagAttributeInfoDto
    {
        
    }
}
