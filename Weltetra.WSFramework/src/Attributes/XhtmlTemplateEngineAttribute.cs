namespace Weltetra.WSFramework.Attributes
{
    using System;

	/// <summary>
	/// Defines specific xhtml-template syntax used to render data.
	/// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple=false)]
    public class XhtmlTemplateEngineAttribute : Attribute, IMetaAttribute //inheritance is important to get all attributes!
    {
        /// <summary>
        /// Constructor
        /// </summary>
		public XhtmlTemplateEngineAttribute(string extension)
        {
			// With the parameterless constructor, Extension stays null.
			Extension = extension;
        }

		/// <summary>
		/// Constructor
		/// </summary>
		public XhtmlTemplateEngineAttribute()
		{
		}

		/// <summary>
		/// Syntax identifier
		/// </summary>
		public string Extension { get; private set; }
    }
}
