/*
 * Defines a State subtype that has no scalar properties of its own. It groups ApplicationState
 * entities through the RunningApplicationsListApplicationState relationship. The factory sets only
 * the inherited Id, and the list's members are managed entirely through ApplicationStates.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="RunningApplicationsList")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RunningApplicationsList : State
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RunningApplicationsList object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static RunningApplicationsList CreateRunningApplicationsList(global::System.Int32 id)
        {
            // Id is not declared here, so it comes from State. The returned list starts with no
            // related application states.
            RunningApplicationsList runningApplicationsList = new RunningApplicationsList();
            runningApplicationsList.Id = id;
            return runningApplicationsList;
        }

        #endregion
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "RunningApplicationsListApplicationState", "ApplicationState")]
        public EntityCollection<ApplicationState> ApplicationStates
        {
            get
            {
                // Returns the context-managed collection for this list's end of the relationship.
                // Adding an ApplicationState here links it to this list.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<ApplicationState>("Weltetra.TaldeRa.UserActivity.DB.RunningApplicationsListApplicationState", "ApplicationState");
            }
            set
            {
                // Null is ignored. A non-null collection is installed as this end's related
                // collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<ApplicationState>("Weltetra.TaldeRa.UserActivity.DB.RunningApplicationsListApplicationState", "ApplicationState", value);
                }
            }
        }

        #endregion
    }
}
