/*
 * Renders Razor (.cshtml) templates against a model object and writes the result to the caller's
 * writer. Apply checks its arguments and turns the template path into an absolute one. It then
 * compiles the template from the file, using that path as the template name, and runs it under a
 * lock. The static constructor makes WsRazorTemplateBase the base class of compiled templates, so
 * template code can call HtmlEncode and UrlContent.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.WSFramework.Interface;
using RazorEngine;
using RazorEngine.Templating;

namespace Weltetra.WSFramework.Svc.Rest
{
    [Component]
    [XhtmlTemplateEngine("cshtml")]
    public class RazorXhtmlTemplateEngine : IXhtmlTemplateEngine
    {
        static RazorXhtmlTemplateEngine()
        {
            // Sets the base class for templates compiled through the static Razor API in this
            // AppDomain, before any Apply call compiles one.
            Razor.SetTemplateBase(typeof(WsRazorTemplateBase<>));
        }

        public void Apply(string templateFile, object obj, TextWriter output, XhtmlFormType formType)
        {
            if (string.IsNullOrEmpty(templateFile)) throw new ArgumentNullException("templateFile");
            if (obj == null) throw new ArgumentNullException("obj");
            if (output == null) throw new ArgumentNullException("output");

            // The path is normalized and made absolute first, so the same file reached through
            // different relative forms yields one template name.
            templateFile = PathHelper.GetAbsolutePath(PathHelper.BasicNormalize(templateFile));
            
            EnsureTemplate(templateFile);

            lock (mSync)
            {
                // Runs under the same lock used for compiling, so rendering is serialized across
                // all templates for this instance.
                output.Write(Razor.Run(obj, templateFile));
            }
        }

        private void EnsureTemplate(string file)
        {
            if (!mTemplates.Contains(file))
            {
                lock (mSync)
                {
                    if (!mTemplates.Contains(file))
                    {
                        string template;
                        // A missing file throws here, before compiling; leaving the using block
                        // and the lock releases both the reader and the lock.
                        using (var t = new StreamReader(file))
                        {
                            template = t.ReadToEnd();
                        }
                        try
                        {
                            Razor.Compile(template, file);
                        }
                        catch (TemplateCompilationException fx)
                        {
                            // Compilation errors are rethrown as a plain Exception naming the
                            // file. The errors are joined with "\r\n-", so each one after the
                            // first starts on a new line with a dash.
                            throw new Exception(string.Format("Error compiling template '{0}'. Errors:\r\n{1}", file, string.Join("\r\n-", fx.Errors.Select(err => err.ToString()).ToArray())));
                        }
                    }
                }
            }
        }

        private object mSync = new object();
        /// <summary>
        /// The comparer ignores letter case, so paths that differ only in case count as the same
        /// entry.
        /// </summary>
        private HashSet<string> mTemplates = new HashSet<string>(StringComparer.InvariantCultureIgnoreCase);
    }

    public abstract class WsRazorTemplateBase<T>: TemplateBase<T>
    {
        public string HtmlEncode(string value)
        {
            return System.Web.HttpUtility.HtmlEncode(value);
        }

        public string UrlContent(string value)
        {
            // Maps an app-relative path to an absolute virtual path. For example, "~/img/a.png"
            // under application "/app" becomes "/app/img/a.png"; this needs an ASP.NET-hosted
            // application.
            return System.Web.VirtualPathUtility.ToAbsolute(value);
        }
    }
}
