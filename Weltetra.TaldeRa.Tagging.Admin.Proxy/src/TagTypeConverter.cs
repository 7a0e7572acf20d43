/*
 * Converts a tag type DTO into a TagType, resolving a converter for each attribute DTO through the
 * shared converter manager. A null DTO throws ArgumentNullException.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System;
    using System.Linq;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    public class TagTypeConverter
    {
        public TagType Convert(TagTypeDto dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto));
            }

            // The lookup uses the DTO's exact runtime type, so a subclass of a registered DTO
            // type, or any unregistered type, throws KeyNotFoundException when the sequence is
            // enumerated.
            var attributes = dto.Attributes.Select(attributeDto => TagAttributeInfoConverterManager.Instance.TagAttributeInfoConverters[attributeDto.GetType()].Convert(attributeDto));
            return new TagType(dto.Name, dto.Description, dto.InsertionText, attributes);
        }
    }
}
