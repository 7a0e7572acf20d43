namespace Weltetra.WSFramework.Attributes
{
    using System;
    using Weltetra.Component.Interfaces;
    using Weltetra.WSFramework.Interface;

    /// <summary>
    /// Custom attribute for modifying request object before deserialization.
    /// It can be used for example for reading property form the database or apply pagination data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public abstract class RestRequestPropertyModificatorAttribute : Attribute, IMetaAttribute
    {
        /// <summary>
        /// Value of meta-property gets loaded by overriden method.
        /// </summary>
        /// <param name="metaInfo"><see cref="IPropertyMetaInfo"/> meta-information</param>
        /// <param name="propertyValue"></param>
        public abstract object ModifyProperty(IPropertyMetaInfo metaInfo, object propertyValue);
    }
}
