/*
 * Turns a boolean attribute DTO into a BoolTagAttributeInfo by copying its name and description.
 * The MEF export lets the converter manager find it by DTO type.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System.ComponentModel.Composition;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    [Export(typeof(ITagAttributeInfoConverter))]
    public class BoolTagAttributeInfoConverter : TagAttributeInfoConverter<BoolTagAttributeInfoDto>
    {
        protected override TagAttributeInfo ConvertImpl(BoolTagAttributeInfoDto dto)
        {
            return new BoolTagAttributeInfo(dto.Name, dto.Description);
        }
    }
}
