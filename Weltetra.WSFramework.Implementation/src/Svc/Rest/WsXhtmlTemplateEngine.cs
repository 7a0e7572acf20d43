namespace Weltetra.WSFramework.Svc.Rest
{
    using System;
    using System.Collections.Concurrent;
    using System.IO;
    using System.Runtime.CompilerServices;

    using Weltetra.Component.Interfaces;
    using Weltetra.WSFramework.Attributes;
    using Weltetra.WSFramework.BaseInterfaces;
    using Weltetra.WSFramework.Interface;

    /// <summary> Provides a transform function using the XHTML templates.
    /// </summary>
    /// <remarks> Used to format the response for the service 
    /// <see cref="IMetaInterface.InterfaceFormat"/> = <see cref="ClientFormat.Xhtml"/> interfaces.
    /// </remarks>
    [Component]
    [XhtmlTemplateEngine]
    public class WsXhtmlTemplateEngine : IXhtmlTemplateEngine, IMetaClass
    {
        /// <summary> Stores loaded templates in thread safe dictionary.
        /// </summary>
        private static ConcurrentDictionary<string, WsXhtmlTemplate> mResponseTemplates =
            new ConcurrentDictionary<string, WsXhtmlTemplate>();

        /// <summary><see cref="IXhtmlTemplateEngine.Apply"/></summary>
        public void Apply(string templateFile, object obj, TextWriter output, XhtmlFormType formType)
        {
            if (string.IsNullOrEmpty(templateFile))
                throw new ArgumentNullException("templateFile");
            if (null == obj)
                throw new ArgumentNullException("obj");
            if (null == output)
                throw new ArgumentNullException("output");

            // Normalizing to an absolute path first gives the same file one cache key however it
            // was written.
            templateFile = PathHelper.GetAbsolutePath(PathHelper.BasicNormalize(templateFile));

            // A template is loaded once per path and kept for the process; later changes to the
            // file are not reread.
            WsXhtmlTemplate template = this.EnsureTemplate(templateFile);

            template.Apply(obj, output, formType);
        }

        /// <summary> Gets or loads XhtmlTemplate XML.
        /// </summary>
        /// <param name="templateFile">Absolute path of the file.</param>
        /// <returns>Returns XhtmlTemplate XML.</returns>
        /// <remarks> Thread safe.
        /// </remarks>
        private WsXhtmlTemplate EnsureTemplate(string templateFile)
        {
            // The static cache is shared by all engine instances; a constructor that throws leaves
            // nothing cached, so the load is tried again next call.
            return mResponseTemplates.GetOrAdd(templateFile, file => new WsXhtmlTemplate(file));
        }
    }
}
