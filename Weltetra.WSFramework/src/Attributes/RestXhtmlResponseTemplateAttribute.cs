namespace Weltetra.WSFramework.Attributes
{
    using System;

    /// <summary>
    /// Name - XHTML render works on separate xhtml file. This file is loaded, data mixed-in and response is sent as XHTML.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple=true)]
    public class RestXhtmlResponseTemplateAttribute : Attribute, IMetaAttribute //inheritance is important to get all attributes!
    {
		/// <summary>
		/// Constructor
		/// </summary>
        public RestXhtmlResponseTemplateAttribute(string file)
			: base()
		{
			// A template is read-only unless FormType is set to Editable.
			File = file;
			FormType = XhtmlFormType.ReadOnly;
		}

        /// <summary>
        /// Target XHTML file used as template.<br/>
        /// Custom template syntax is defined here, see XhtmlRenderProvider
        /// </summary>
        public string File { get; private set; }

		/// <summary>
		/// <see cref="XhtmlFormType"/>
		/// </summary>
		public XhtmlFormType FormType { get; set; }
    }


	/// <summary>
	/// Define if xhtml should show all elements or only editable and ref links.
	/// </summary>
	public enum XhtmlFormType
	{
		/// <summary>
		/// Show all elements
		/// </summary>
		ReadOnly,
		/// <summary>
		/// Show only editable atributes and ref links
		/// </summary>
		Editable,
		/// <summary>
		/// Show all elements (same as ReadOnly); the form used when none is asked for
		/// </summary>
		Full = ReadOnly,
		/// <summary>
		/// Show the elements with a link to each item's detail
		/// </summary>
		Detail = 2
	}
}
