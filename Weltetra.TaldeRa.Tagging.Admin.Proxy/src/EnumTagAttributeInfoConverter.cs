/*
 * Builds an enumerated attribute definition from its DTO. Each listed value goes through one
 * shared value converter, and the results keep the DTO's order.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System.ComponentModel.Composition;
    using System.Linq;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    [Export(typeof(ITagAttributeInfoConverter))]
    public class EnumTagAttributeInfoConverter : TagAttributeInfoConverter<EnumTagAttributeInfoDto>
    {
        private EnumeratedTagAttributeValueConverter mEnumeratedTagAttributeValueConverter = new EnumeratedTagAttributeValueConverter();

        protected override TagAttributeInfo ConvertImpl(EnumTagAttributeInfoDto dto)
        {
            var enumeratedTagAttributeValues = dto.Values.Select(valueDto => this.mEnumeratedTagAttributeValueConverter.Convert(valueDto));
            // ToList runs the lazy Select at this point, so every value is converted before the
            // info object is built.
            return new EnumTagAttributeInfo(dto.Name, dto.Description, enumeratedTagAttributeValues.ToList());
        }
    }
}
