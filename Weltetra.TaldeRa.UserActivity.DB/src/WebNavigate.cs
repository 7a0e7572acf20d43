/*
 * Defines a web event for a navigation, adding a link to one WebNavigationType on top of
 * WebEvent's session and URL. The factory sets the four inherited scalars. The navigation type is
 * reached through WebNavigationType and WebNavigationTypeReference, which share the relationship
 * that WebNavigationType.WebNavigates exposes from the other end, so the context updates both
 * sides together.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="WebNavigate")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WebNavigate : WebEvent
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new WebNavigate object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isMilestone">Initial value of the IsMilestone property.</param>
        /// <param name="time">Initial value of the Time property.</param>
        /// <param name="sessionId">Initial value of the SessionId property.</param>
        public static WebNavigate CreateWebNavigate(global::System.Int32 id, global::System.Boolean isMilestone, global::System.DateTime time, global::System.Int32 sessionId)
        {
            // Only inherited scalars are set. Url and WebNavigationType stay null until they are
            // related.
            WebNavigate webNavigate = new WebNavigate();
            webNavigate.Id = id;
            webNavigate.IsMilestone = isMilestone;
            webNavigate.Time = time;
            webNavigate.SessionId = sessionId;
            return webNavigate;
        }
        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "WebNavigationTypeWebNavigate", "WebNavigationType")]
        public WebNavigationType WebNavigationType
        {
            get
            {
                // Reads the single related navigation type. Setting it moves this event into that
                // type's WebNavigates collection.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebNavigationType>("Weltetra.TaldeRa.UserActivity.DB.WebNavigationTypeWebNavigate", "WebNavigationType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebNavigationType>("Weltetra.TaldeRa.UserActivity.DB.WebNavigationTypeWebNavigate", "WebNavigationType").Value = value;
            }
        }
        /// <summary>
        /// Gives access to the reference object itself. Browsable(false) keeps it out of property
        /// grids.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<WebNavigationType> WebNavigationTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebNavigationType>("Weltetra.TaldeRa.UserActivity.DB.WebNavigationTypeWebNavigate", "WebNavigationType");
            }
            set
            {
                // Null is ignored, so the current reference object stays in place.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WebNavigationType>("Weltetra.TaldeRa.UserActivity.DB.WebNavigationTypeWebNavigate", "WebNavigationType", value);
                }
            }
        }

        #endregion
    }
}
