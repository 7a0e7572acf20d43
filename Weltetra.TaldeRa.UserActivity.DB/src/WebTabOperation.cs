/*
 * Defines a web event for a browser tab operation, adding a link to one WebTabOperationType on top
 * of WebEvent's session and URL. The factory fills only the four inherited scalars. OperationType
 * and OperationTypeReference both work through one EntityReference under
 * WebTabOperationTypeWebTabOperation, so reading or setting either affects the same link held by
 * the context.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="WebTabOperation")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WebTabOperation : WebEvent
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new WebTabOperation object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isMilestone">Initial value of the IsMilestone property.</param>
        /// <param name="time">Initial value of the Time property.</param>
        /// <param name="sessionId">Initial value of the SessionId property.</param>
        public static WebTabOperation CreateWebTabOperation(global::System.Int32 id, global::System.Boolean isMilestone, global::System.DateTime time, global::System.Int32 sessionId)
        {
            // Neither the operation type nor the URL is set here, so both stay null until related.
            WebTabOperation webTabOperation = new WebTabOperation();
            webTabOperation.Id = id;
            webTabOperation.IsMilestone = isMilestone;
            webTabOperation.Time = time;
            webTabOperation.SessionId = sessionId;
            return webTabOperation;
        }
        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "WebTabOperationTypeWebTabOperation", "WebTabOperationType")]
        public WebTabOperationType OperationType
        {
            get
            {
                // Value is null while no WebTabOperationType is related. Assigning one replaces
                // any previous link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebTabOperationType>("Weltetra.TaldeRa.UserActivity.DB.WebTabOperationTypeWebTabOperation", "WebTabOperationType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebTabOperationType>("Weltetra.TaldeRa.UserActivity.DB.WebTabOperationTypeWebTabOperation", "WebTabOperationType").Value = value;
            }
        }
        /// <summary>
        /// Exposes the reference object for loading or key access. Browsable(false) hides it from
        /// property grids.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<WebTabOperationType> OperationTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<WebTabOperationType>("Weltetra.TaldeRa.UserActivity.DB.WebTabOperationTypeWebTabOperation", "WebTabOperationType");
            }
            set
            {
                // Null is ignored, so the existing reference stays. A non-null reference becomes
                // this end of the relationship.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<WebTabOperationType>("Weltetra.TaldeRa.UserActivity.DB.WebTabOperationTypeWebTabOperation", "WebTabOperationType", value);
                }
            }
        }
    
        #endregion
    }
}
