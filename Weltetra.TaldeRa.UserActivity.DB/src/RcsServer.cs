/*
 * Defines a server entity with an integer key, a required Path, and a collection of IdeCheckin
 * entities linked through the RcsServerIdeCheckin relationship. The factory writes both scalars
 * through their setters, so the key guard and the null check on Path apply at creation just as
 * they do on later edits. The collection is read and replaced only through the relationship
 * manager.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="RcsServer")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RcsServer : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RcsServer object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="path">Initial value of the Path property.</param>
        public static RcsServer CreateRcsServer(global::System.Int32 id, global::System.String path)
        {
            // Example: CreateRcsServer(3, null) sets Id to 3, then throws from the Path setter, so
            // no server is returned.
            RcsServer rcsServer = new RcsServer();
            rcsServer.Id = id;
            rcsServer.Path = path;
            return rcsServer;
        }
        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Assigning the same key skips the tracker entirely. A different key is reported
                // as a change to the key property.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Path
        {
            get
            {
                return _Path;
            }
            set
            {
                OnPathChanging(value);
                ReportPropertyChanging("Path");
                // Passing false makes SetValidValue reject null with a ConstraintException. The
                // OnPathChanging hook and the changing notification have already run for that
                // value by then.
                _Path = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Path");
                OnPathChanged();
            }
        }
        private global::System.String _Path;
        partial void OnPathChanging(global::System.String value);
        partial void OnPathChanged();
    
        #endregion
    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "RcsServerIdeCheckin", "IdeCheckin")]
        public EntityCollection<IdeCheckin> IdeCheckins
        {
            get
            {
                // Returns the context-managed collection of check-ins tied to this server by
                // RcsServerIdeCheckin. Additions and removals here update the server end of each
                // IdeCheckin.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<IdeCheckin>("Weltetra.TaldeRa.UserActivity.DB.RcsServerIdeCheckin", "IdeCheckin");
            }
            set
            {
                // Null is ignored, so the existing collection stays. A non-null collection is
                // installed as this end.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<IdeCheckin>("Weltetra.TaldeRa.UserActivity.DB.RcsServerIdeCheckin", "IdeCheckin", value);
                }
            }
        }

        #endregion
    }
}
