namespace Weltetra.WSFramework.Attributes
{
    using System;
    using Weltetra.Component.Interfaces;
    using Weltetra.WSFramework.Interface;

    /// <summary>
    /// Custom attribute for modifying response.
    /// It can be used for example for reading property form the database or apply pagination data.
    /// If it does something usefull, DB or similar operation will be performed each time the response message is being created.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public abstract class RestResponsePropertyModificatorAttribute : System.Attribute, IMetaAttribute
    {
        /// <summary>
        /// Value of meta-property gets loaded by overriden method.
        /// </summary>
        /// <param name="metaInfo"><see cref="IPropertyMetaInfo"/> meta-information</param>
        /// <param name="propertyValue"></param>
        /// <param name="obj"><see cref="Weltetra.WSFramework.Interface.IRestData"/></param>
        public abstract object ModifyProperty(IPropertyMetaInfo metaInfo, object propertyValue, IRestData obj);
    }
}
