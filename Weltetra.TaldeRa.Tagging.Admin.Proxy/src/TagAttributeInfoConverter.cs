namespace Weltetra.TaldeRa.Tagging.Admin.Proxy
{
    using System;
    using System.ComponentModel.Composition.Hosting;

    using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
    using Weltetra.TaldeRa.Tagging.Core;

    /// <summary>
    /// Base class that ties a converter to one DTO type through the generic argument.
    /// </summary>
    public abstract class TagAttributeInfoConverter<TDto> : ITagAttributeInfoConverter
        where TDto : TagAttributeInfoDto
    {
        protected TagAttributeInfoConverter()
        {
        }

        /// <summary>
        /// Derived from the type argument, so each subclass reports its own DTO type without extra
        /// code.
        /// </summary>
        public Type DtoType => typeof(TDto);

        /// <summary>
        /// Casts to the DTO type of this converter; the manager picks the converter by that exact
        /// type.
        /// </summary>
        public TagAttributeInfo Convert(TagAttributeInfoDto dto) => ConvertImpl((TDto)dto);

        protected abstract TagAttributeInfo ConvertImpl(TDto dto);
    }
}
