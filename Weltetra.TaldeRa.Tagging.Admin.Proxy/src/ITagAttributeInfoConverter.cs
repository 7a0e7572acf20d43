/*
 * Contract for exported attribute converters: DtoType is the key the manager indexes by, and
 * Convert expects a DTO of exactly that type.
 */
namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    public interface ITagAttributeInfoConverter
    {
        Type DtoType { get; }

        TagAttributeInfo Convert(TagAttributeInfoDto dto);
    }
}
