/*
 * Holds the part shared by the web event entities: an abstract Event subtype with a session number
 * and a link to one WebUrl. The KnownType list names four concrete subclasses, so the
 * data-contract serializer can rebuild a member typed as WebEvent as the right subclass. The
 * subclass factories in this document fill SessionId, while the URL link is left for callers to
 * set.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="WebEvent")]
    [Serializable()]
    [KnownType(typeof(WebBookmark))]
    [KnownType(typeof(WebSaveDocument))]
    [KnownType(typeof(WebNavigate))]
    [KnownType(typeof(WebTabOperation))]
    [DataContractAttribute(IsReference=true)]
    public abstract partial class WebEvent : Event
    {
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 SessionId
        {
            get
            {
                return _SessionId;
            }
            set
            {
                // SessionId has no equality guard, so even an unchanged value raises both hooks
                // and both tracker notifications.
                OnSessionIdChanging(value);
                ReportPropertyChanging("SessionId");
                _SessionId = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("SessionId");
                OnSessionIdChanged();
            }
        }
        private global::System.Int32 _SessionId;
        partial void OnSessionIdChanging(global::System.Int32 value);
        partial void OnSessionIdChanged();
    
        #endregion
    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "WebUrlWebEvent", "WebUrl")]
        public WebUrl Url
        {
            get
            {
                // Url and UrlReference share one EntityReference under WebUrlWebEvent. Value is
                // null while no WebUrl is related.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebUrl>("Weltetra.TaldeRa.UserActivity.DB.WebUrlWebEvent", "WebUrl").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebUrl>("Weltetra.TaldeRa.UserActivity.DB.WebUrlWebEvent", "WebUrl").Value = value;
            }
        }
        /// <summary>
        /// Exposes the reference object itself for loading or key access. Browsable(false) hides it
        /// from property grids.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<WebUrl> UrlReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebUrl>("Weltetra.TaldeRa.UserActivity.DB.WebUrlWebEvent", "WebUrl");
            }
            set
            {
                // Null is ignored. A non-null reference is installed as this end of the link to
                // the URL.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WebUrl>("Weltetra.TaldeRa.UserActivity.DB.WebUrlWebEvent", "WebUrl", value);
                }
            }
        }

        #endregion
    }
}
