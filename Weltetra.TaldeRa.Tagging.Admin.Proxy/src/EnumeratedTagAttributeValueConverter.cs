/*
 * Copies an enumerated value DTO's name and description into the core value type. It carries no
 * export and is created directly by the enum attribute converter.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    public class EnumeratedTagAttributeValueConverter
    {
        public EnumeratedTagAttributeValue Convert(EnumeratedTagAttributeValueDto dto)
        {
            return new EnumeratedTagAttributeValue(dto.Name, dto.Description);
        }
    }
}
