/*
 * Workflow variant of RestEntity whose NlStateIdOptions hides the base property with new, so each
 * property keeps its own value.
 */
namespace Weltetra.WSFramework.Svc
{
    using System.Collections.Generic;
    using Weltetra.WSFramework.Attributes;
    using Weltetra.WSFramework.Interface;
    using Weltetra.WSFramework.Transaction;
    using Newtonsoft.Json;
    using System.Xml.Serialization;

    public class RestWorkflowEntityBase : RestEntity
    {
        [JsonIgnore]
        [XmlIgnore]
        public new List<RestSelectOptions> NlStateIdOptions { get; set; }
    }
}
