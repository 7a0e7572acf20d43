/*
 * Converts a tag profile DTO into a TagProfile, handing each tag type to a TagTypeConverter. A
 * null DTO throws ArgumentNullException.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System;
    using System.Linq;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    public class TagProfileConverter
    {
        private TagTypeConverter mTagTypeConverter = new TagTypeConverter();

        public TagProfile Convert(TagProfileDto dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto));
            }

            // The Select is not materialized, so tag types are converted only when this sequence
            // is enumerated, and conversion errors surface at that point.
            var tagTypes = dto.TagTypes.Select(tagTypeDto => this.mTagTypeConverter.Convert(tagTypeDto));
            return new TagProfile(dto.Name, dto.Description, tagTypes);
        }
    }
}
