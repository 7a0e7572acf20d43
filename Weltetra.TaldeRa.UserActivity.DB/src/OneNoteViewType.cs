/*
 * Defines a lookup entity with an integer key and a required Name, which OneNoteViewChange
 * entities point to. The factory sets both scalars through their setters, so a null name fails
 * during creation. The OneNoteViewChanges collection is the many end of the relationship that
 * OneNoteViewChange.ViewType reads. Adding a change here, or setting its ViewType there, updates
 * both sides in the context.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="OneNoteViewType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class OneNoteViewType : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OneNoteViewType object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static OneNoteViewType CreateOneNoteViewType(global::System.Int32 id, global::System.String name)
        {
            // Id is set before Name. If name is null, the Name setter throws and no object is
            // returned.
            OneNoteViewType oneNoteViewType = new OneNoteViewType();
            oneNoteViewType.Id = id;
            oneNoteViewType.Name = name;
            return oneNoteViewType;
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
                // Reassigning the current key returns at once with no notifications. Any other
                // value goes through the tracker, which treats Id as the entity key.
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
        public global::System.String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument marks Name as non-nullable: SetValidValue throws a
                // ConstraintException for null instead of storing it. By then both changing
                // notifications have already fired. An empty string is accepted.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        #endregion
    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNoteViewTypeOneNoteViewChange", "OneNoteViewChange")]
        public EntityCollection<OneNoteViewChange> OneNoteViewChanges
        {
            get
            {
                // Returns the context-managed collection of changes whose ViewType is this object.
                // Adding a OneNoteViewChange here sets its ViewType to this instance, and removing
                // it clears that link.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OneNoteViewChange>("Weltetra.TaldeRa.UserActivity.DB.OneNoteViewTypeOneNoteViewChange", "OneNoteViewChange");
            }
            set
            {
                // Null is ignored. A non-null collection is installed as this end's related
                // collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OneNoteViewChange>("Weltetra.TaldeRa.UserActivity.DB.OneNoteViewTypeOneNoteViewChange", "OneNoteViewChange", value);
                }
            }
        }

        #endregion
    }
}
