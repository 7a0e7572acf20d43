/*
 * Loads an XHTML template file and turns it into an ordered list of placeholder components, which
 * Apply then writes to output one after another. While loading, include fragments are expanded,
 * ASPX control headers are removed and absolute script hosts are rewritten to a BaseUrl
 * placeholder. After that, every $(Name) or $(Name:Params) marker becomes a registered placeholder
 * component, and the text between markers becomes ConstStr placeholders. The name-to-component map
 * is built once per process in the static constructor.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.BaseInterfaces;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Interface;
using Weltetra.Component.Interfaces;


namespace Weltetra.WSFramework.Svc.Rest
{
    public class WsXhtmlTemplate
    {
        /// <summary>
        /// Maps a placeholder name from XhtmlTemplatePlaceholderAttribute to a component GUID. It
        /// is filled once by the static constructor.
        /// </summary>
        private static Dictionary<string, string> XhtmlTemplatePlaceholderCpGuids = new Dictionary<string, string>();
        /// <summary>
        /// Matches $(Name) or $(Name:Params), optionally wrapped in an HTML comment such as &lt;!--
        /// $(Title) --&gt;. The comment markers are part of the match, so they are dropped from the
        /// output.
        /// </summary>
        private static Regex TemplateRegex = new Regex(@"(<!--\s*)?\$\((?<Name>[^\):]+)(:(?<Params>[^\)]+))?\)(\s*-->)?");
        /// <summary>
        /// Matches comma-separated Name=Value pairs, such as "Field=Id,Format=Short". Neither part
        /// may contain '$'.
        /// </summary>
        private static Regex TemplateParamRegex = new Regex("(?<Name>[^$=,]+)=(?<Value>[^$,]+)");
        private static Regex IncludeTemplateRegex = new Regex(@"<!--%\(IncludeFragment:(?<Path>[^\)]+)\)-->");
        /// <summary>
        /// Needs a CRLF line ending after the directive. A header ending in a bare LF is left in
        /// place.
        /// </summary>
        private static Regex AspxControlHeaderRegex = new Regex(@"<%@\s+Control.+%>\r\n");
        private static Regex HostRegex = new Regex(@"<script\s+src\s*=\s*""[^:]+://[^:]+:[\d]+/");

        private static IWSMetaInfoCacheService WSMetaInfoCacheService = ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();

        /// <summary>
        /// Throws if a placeholder component lacks the attribute, and Dictionary.Add throws if two
        /// components share a name. Either failure happens during type initialization, so the class
        /// cannot be used afterwards.
        /// </summary>
        static WsXhtmlTemplate()
        {
            var componentRegistry=ComponentRegistryStorage.Instance;
            foreach (var cpInfo in componentRegistry.QueryComponentsInfo(typeof(IWsXhtmlTemplatePlaceholder)))
            {
                var cpType = componentRegistry.GetComponentType(cpInfo.GUID);
                var objs = cpType.GetCustomAttributes(
                    typeof(XhtmlTemplatePlaceholderAttribute),
                    false
                    );
                if ((objs == null) || (objs.Length == 0))
                    throw new Exception(string.Format("Attribute {0} is missing over class {1}",typeof(XhtmlTemplatePlaceholderAttribute).Name,cpType.Name));
                var attr = (XhtmlTemplatePlaceholderAttribute)objs[0];
                XhtmlTemplatePlaceholderCpGuids.Add(attr.Name,cpInfo.GUID);
            }
        }

        private List<IWsXhtmlTemplatePlaceholder> mTemplatePlaceholders = new List<IWsXhtmlTemplatePlaceholder>();

        public WsXhtmlTemplate(string xhtmlTemplateFile)
        {
            if (string.IsNullOrEmpty(xhtmlTemplateFile)) throw new ArgumentNullException("templateFile");
            xhtmlTemplateFile = PathHelper.GetAbsolutePath(xhtmlTemplateFile);
            string xhtml;
            using (var sr = new StreamReader(xhtmlTemplateFile))
            {
                xhtml = sr.ReadToEnd();
            }
            // A single Replace pass, so markers inside included fragments are not expanded again.
            xhtml = AspxControlHeaderRegex.Replace(ProcessIncludes(xhtml),"");
            // Runs before InitPlaceholders so that the inserted $(BaseUrl) is itself parsed as a
            // placeholder.
            xhtml = HostRegex.Replace(xhtml, "<script src=\"$(BaseUrl)/");
            InitPlaceholders(xhtml);
        }



        public void Apply(object obj,TextWriter output,XhtmlFormType formType)
        {
            if (output == null) throw new ArgumentNullException("output");
            if (obj == null) throw new ArgumentNullException("obj");
            ComponentRegistryStorage.Instance.GetService<IWSMetaInfoCacheService>();
            var typeInfo = WSMetaInfoCacheService.GetMetaInfo(obj.GetType());
            // Placeholders write in document order, so the output rebuilds the template with the
            // dynamic parts filled in.
            foreach (var pl in mTemplatePlaceholders)
            {
                pl.Apply(obj,typeInfo,output,formType);
            }
        }
        private IWsXhtmlTemplatePlaceholder CreateInitConstStringXhtmlTemplate(string xhtml,string constStr)
        {
            var cp = GetTemplate("ConstStr");
            cp.Init(xhtml,new Dictionary<string, string> { { "Param", constStr } });
            return cp;
        }
        private Dictionary<string,string> ParseTemplateParams(string templateParams)
        {
            if (string.IsNullOrEmpty(templateParams)) throw new ArgumentNullException("templateParams");
            var paramDictionary = new Dictionary<string, string>();
            foreach (Match m in TemplateParamRegex.Matches(templateParams))
            {
                // Add throws on a repeated name, such as "A=1,A=2".
                paramDictionary.Add(m.Groups["Name"].Value,m.Groups["Value"].Value);
            }
            // Text with no Name=Value pair, such as "$(Label:Caption)", is passed whole under the
            // key "Param".
            if (paramDictionary.Count == 0)
                paramDictionary.Add("Param",templateParams);
            return paramDictionary;
        }

        private static IWsXhtmlTemplatePlaceholder GetTemplate(string name)
        {
            string cpGuid=null;
            if (!XhtmlTemplatePlaceholderCpGuids.TryGetValue(name, out cpGuid))
            {
                throw new ArgumentException(string.Format("Template with name '{0}' is not supported",name));
            }
            // Creates a new component instance on each call, so every marker gets its own
            // placeholder object.
            return (IWsXhtmlTemplatePlaceholder)ComponentRegistryStorage.Instance.CreateComponent(cpGuid);
        }
        private void InitPlaceholders(string xhtml)
        {
            int pos = 0;
            foreach (Match m in TemplateRegex.Matches(xhtml))
            {
                // Adds the literal text between the previous marker and this one. For
                // "<p>$(Title)</p>" the result is ConstStr "<p>", the Title placeholder and
                // ConstStr "</p>".
                if (0 < m.Index-pos)
                { // add ConstStr
                    mTemplatePlaceholders.Add(CreateInitConstStringXhtmlTemplate(xhtml, xhtml.Substring(pos, m.Index - pos)));
                }
                pos = m.Index + m.Length;
                
                var template = GetTemplate(m.Groups["Name"].Value);
                var paramsGroup=m.Groups["Params"];
                // Parameters are null for a bare $(Name), so placeholder Init must accept null.
                var parameters = paramsGroup.Success?ParseTemplateParams(paramsGroup.Value):null;
                template.Init(xhtml, parameters);

                mTemplatePlaceholders.Add(template);
            }
            // Adds any literal text after the last marker. A template with no markers becomes a
            // single ConstStr.
            if (pos < xhtml.Length)
            { // add ConstStr
                mTemplatePlaceholders.Add(CreateInitConstStringXhtmlTemplate(xhtml, xhtml.Substring(pos)));
            }
        }

        private string ProcessIncludes(string xhtml)
        {
            return IncludeTemplateRegex.Replace(xhtml, match =>
            {
                string path=PathHelper.GetAbsolutePath(match.Groups["Path"].Value);
                string outHtml;
                using(var sr=new StreamReader(path))
                {
                    outHtml = sr.ReadToEnd();
                }
                return outHtml;
            });
        }
    }
}
