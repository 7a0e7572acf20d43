/*
 * Maps a floating-point attribute DTO to FloatTagAttributeInfo, passing the name, description,
 * minimum and maximum through unchanged. No range check happens in this converter.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System.ComponentModel.Composition;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    [Export(typeof(ITagAttributeInfoConverter))]
    public class FloatTagAttributeInfoConverter : TagAttributeInfoConverter<FloatTagAttributeInfoDto>
    {
        protected override TagAttributeInfo ConvertImpl(FloatTagAttributeInfoDto dto)
        {
            return new FloatTagAttributeInfo(dto.Name, dto.Description, dto.Minimum, dto.Maximum);
        }
    }
}
