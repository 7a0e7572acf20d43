/*
 * Turns a string attribute DTO into a StringTagAttributeInfo, compiling its optional pattern into
 * a Regex.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System.ComponentModel.Composition;
    using System.Text.RegularExpressions;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    [Export(typeof(ITagAttributeInfoConverter))]
    public class StringTagAttributeInfoConverter : TagAttributeInfoConverter<StringTagAttributeInfoDto>
    {
        protected override TagAttributeInfo ConvertImpl(StringTagAttributeInfoDto dto)
        {
            // A null, empty or whitespace-only pattern yields no regex. Any other text is compiled
            // here, so an invalid pattern throws ArgumentException during conversion.
            var regex = string.IsNullOrWhiteSpace(dto.Regex) ? null : new Regex(dto.Regex);
            return new StringTagAttributeInfo(dto.Name, dto.Description, regex);
        }
    }
}
