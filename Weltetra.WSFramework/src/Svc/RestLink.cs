/*
 * Link object serialized to XML attributes and JSON, whose Href can be built from a template.
 * Placeholders written (name) or (name:arg) are replaced by template-param components collected
 * once from the component registry in the static constructor and looked up by name. The
 * service-type constructor prefixes the result with the BaseUrl app setting and the service's base
 * route. Href rejects null or empty values, so any path that would store an empty result throws.
 */
using System;
using System.ComponentModel;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using Weltetra.WSFramework.BaseInterfaces.Svc;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Settings;
using Newtonsoft.Json;

namespace Weltetra.WSFramework.Svc
{
    /// <summary>
    /// Representation of link in XML and JSON repsonse. 
    /// </summary>
    public class RestLink
    {
        /// <summary>
        /// Relation name treated as "self"; IsSelfLink compares against it ignoring case, and a
        /// null Type counts as self too.
        /// </summary>
        public static readonly string SelfLinkType = "self";

        /// <summary>
        /// Filled once by the static constructor, keyed by each parameter's Name; afterwards it is
        /// only read.
        /// </summary>
        private static Dictionary<string, IRestLinkHrefTemplateParam> mHrefTemplateParams = new Dictionary<string, IRestLinkHrefTemplateParam>();
        /// <summary>
        /// Matches "(name)" or "(name:arg)" made of word characters only; for "(lang:code)" TParam
        /// is "lang" and Arg is "code".
        /// </summary>
        private static Regex LinkTemplateRegex = new Regex(@"\(((?<TParam>\w+):(?<Arg>\w+)|(?<TParam>\w+))\)");
        /// <summary>
        /// Is "self" link.
        /// </summary>
        /// <remarks>
        /// See http://tools.ietf.org/html/draft-nottingham-http-link-header-06 and IANA- 
        /// http://www.iana.org/assignments/link-relations/link-relations.xml
        /// </remarks>
        [XmlIgnore]
        [JsonIgnoreAttribute]
        public bool IsSelfLink { get { return Type == null || String.Equals(RestLink.SelfLinkType, Type, StringComparison.InvariantCultureIgnoreCase); } }

        /// <summary>
        /// Link href.
        /// Must not be null or empty.
        /// </summary>
        [XmlAttribute("href")]
        public string Href
        {
            get { return mHref; }
            set
            {
                // Both null and "" are refused, so a template that expands to an empty string also
                // throws here.
                if (String.IsNullOrEmpty(value))
                {
                    throw new ArgumentNullException("Href");
                }

                mHref = value;
            }
        }

        private string mHref;

        /// <summary>
        /// Link href with escaped ampersands.
        /// </summary>
        public string GetEncodedHref()
        {
            // Only ampersands are escaped, for example "a?x=1&y=2" becomes "a?x=1&amp;y=2"; Href
            // must already be set.
            return Href.Replace("&", "&amp;");
        }

        /// <summary>
        /// Link name.
        /// </summary>
        [XmlAttribute("name")]
        public string Name { get; set; }

        /// <summary>
        /// Display name.
        /// </summary>
        [XmlAttribute("displayName")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Type. If not set it is concidered as "self".
        /// </summary>
        [XmlAttribute("type")]
        public string Type { get; set; }

        /// <summary>
        /// http call method.
        /// </summary>
        [XmlAttribute("httpMethod")]
        public string HttpMethod { get; set; }

        /// <summary>
        /// Static field initializers, including the dictionary, run before this body. A duplicate
        /// parameter Name makes Dictionary.Add throw, which fails the type's initialization.
        /// </summary>
        static RestLink()
        {            
            var container = ComponentRegistryStorage.Instance;                        
            foreach (var item in container.QueryComponentsInfo(typeof(IRestLinkHrefTemplateParam)))
            {                        
                var templateParam = container.GetComponent<IRestLinkHrefTemplateParam>(item.GUID);
                mHrefTemplateParams.Add(templateParam.Name, templateParam);
            }

        }

        /// <summary>
        /// Resolved once when the type initializes; used only by the service-type constructor to
        /// read a service's base route.
        /// </summary>
        static IRestServiceFactory mServiceFactory = ComponentRegistryStorage.Instance.GetService<IRestServiceFactory>();         
               
        public RestLink() { }

        public RestLink(string hrefTemplate)
        {        
            // SetHrefFromPattern already assigns Href; for a null or empty template it leaves Href
            // unset and returns that value, so this assignment throws ArgumentNullException.
            this.Href = this.SetHrefFromPattern(hrefTemplate);
        }
        
        public RestLink(Type serviceType, string hrefTemplate)
        {
            if (null == serviceType)
            {
                throw new ArgumentNullException("serviceType");                
            }

            // Assign base address for rest service type 
            var baseAddress = WSApplicationSettings.GetAppSettingValue("BaseUrl");
            // The base route comes from the service description the REST service factory holds for
            // serviceType.
            var route = mServiceFactory.GetServiceDesc(serviceType).BaseRoute;
            var serviceBaseAddress = UrlHelper.Combine(baseAddress, route);

            // This call sets Href to the relative expansion, and both branches below overwrite it
            // with the full address; an empty template returns without setting Href, so the
            // service base address alone is used.
            var hrefAddress = this.SetHrefFromPattern(hrefTemplate);
            if (string.IsNullOrEmpty(hrefAddress))
            {
                // Use service base address
                this.Href = serviceBaseAddress;
            }
            else
            {
                // Create link by combining address and link
                this.Href = UrlHelper.Combine(serviceBaseAddress, hrefAddress);
            }
        }
                        

        /// <summary>
        /// Replaces every placeholder with GetValue of the registered parameter, passing the arg
        /// (empty for the one-part form), stores the result in Href and returns it; with a "lang"
        /// parameter returning "en", "items/(lang:code)" becomes "items/en". A whitespace-only
        /// template is stored unchanged, while a null or empty one is returned as is with Href
        /// untouched.
        /// </summary>
        public string SetHrefFromPattern(string hrefTemplate)
        {
            var href = hrefTemplate;

            if (!String.IsNullOrWhiteSpace(hrefTemplate))
            {
                this.Href = LinkTemplateRegex.Replace(hrefTemplate, delegate(Match match)
                {
                    var param = match.Groups["TParam"].Value;
                    string arg = null;
                    // Groups of a named group never yields null; when the one-part form matched,
                    // Arg took no part and its Value is an empty string.
                    var matchArg = match.Groups["Arg"];
                    if (matchArg != null)
                    {
                        arg = matchArg.Value;
                    }

                    IRestLinkHrefTemplateParam hrefParam;
                    if (!mHrefTemplateParams.TryGetValue(param, out hrefParam))
                    {
                        // An unregistered name aborts the whole expansion with ArgumentException.
                        throw new ArgumentException(string.Format("Unknown href template param '{0}'", param));
                    }

                    return hrefParam.GetValue(arg);                    
                });
            }
            else
            {
                if (String.IsNullOrEmpty(href))
                {
                    return href;
                }
                this.Href = href;
            }
            return this.Href;
        }


        /// <summary>
        /// Looks up a registered template parameter by its Name; returns null when none is
        /// registered.
        /// </summary>
        public IRestLinkHrefTemplateParam GetHrefTemplateParam(string paramValue)
        {
            IRestLinkHrefTemplateParam hrefTemplateParam;
            mHrefTemplateParams.TryGetValue(paramValue, out hrefTemplateParam);
            return hrefTemplateParam;
        }


        public override string ToString()
        {
            return Href;
        }

        /// <summary>
        /// Picks the first non-empty of DisplayName, Name and Type, falling back to "Self" when all
        /// are empty.
        /// </summary>
        public string GetCaption()
        {
            if (!String.IsNullOrEmpty(DisplayName))
            {
                return DisplayName;
            }

            if (!String.IsNullOrEmpty(Name))
            {
                return Name;
            }

            if (!String.IsNullOrEmpty(Type))
            {
                return Type;
            }

            return "Self";
        }
    }
}
