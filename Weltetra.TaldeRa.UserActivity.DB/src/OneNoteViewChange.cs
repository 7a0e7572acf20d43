/*
 * Maps a OneNote event entity that carries a side-note flag and a link to a single OneNoteViewType
 * for the Entity Framework object context. The factory fills the five non-nullable scalars. The
 * IsSideNote setter sends each write through the change-tracking notifications. ViewType and
 * ViewTypeReference reach the related view type through the relationship manager, under the same
 * relationship name that OneNoteViewType.OneNoteViewChanges uses from the other end, so the
 * context keeps both ends in step. DataContract with IsReference keeps object identity, which lets
 * the change-to-type cycle be serialized.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="OneNoteViewChange")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class OneNoteViewChange : OneNoteEvent
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OneNoteViewChange object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isMilestone">Initial value of the IsMilestone property.</param>
        /// <param name="time">Initial value of the Time property.</param>
        /// <param name="hwnd">Initial value of the Hwnd property.</param>
        /// <param name="isSideNote">Initial value of the IsSideNote property.</param>
        public static OneNoteViewChange CreateOneNoteViewChange(global::System.Int32 id, global::System.Boolean isMilestone, global::System.DateTime time, global::System.Int32 hwnd, global::System.Boolean isSideNote)
        {
            // Id, IsMilestone, Time and Hwnd are not declared in this class, so they come from
            // OneNoteEvent. The view type is not a parameter, so ViewType stays null until one is
            // assigned or related.
            OneNoteViewChange oneNoteViewChange = new OneNoteViewChange();
            oneNoteViewChange.Id = id;
            oneNoteViewChange.IsMilestone = isMilestone;
            oneNoteViewChange.Time = time;
            oneNoteViewChange.Hwnd = hwnd;
            oneNoteViewChange.IsSideNote = isSideNote;
            return oneNoteViewChange;
        }
        #endregion
        #region Primitive Properties
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Boolean IsSideNote
        {
            get
            {
                return _IsSideNote;
            }
            set
            {
                // No equality check guards this setter, so writing the current value still raises
                // both hooks and both tracker notifications.
                this.OnIsSideNoteChanging(value);
                this.ReportPropertyChanging("IsSideNote");
                // ReportPropertyChanging comes before the write so the tracker can capture the old
                // value, and ReportPropertyChanged comes after it so the property is marked
                // modified. Swapping them would record the new value as the original.
                this._IsSideNote = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                this.ReportPropertyChanged("IsSideNote");
                this.OnIsSideNoteChanged();
            }
        }
        private global::System.Boolean _IsSideNote;
        /// <summary>
        /// Partial hooks: when no other part of this partial class gives them a body, the language
        /// drops the calls, so they cost nothing.
        /// </summary>
        partial void OnIsSideNoteChanging(global::System.Boolean value);
        partial void OnIsSideNoteChanged();
    
        #endregion
    
        #region Navigation Properties
    
        /// <summary>
        /// XmlIgnore and SoapIgnore keep the related view type out of XML and SOAP output, while
        /// DataMember still includes it in data-contract serialization.
        /// </summary>
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNoteViewTypeOneNoteViewChange", "OneNoteViewType")]
        public OneNoteViewType ViewType
        {
            get
            {
                // Reads Value from the same EntityReference that ViewTypeReference returns, so
                // both properties always show one shared link. Setting Value here moves this
                // change from any previous type to the new one.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteViewType>("Weltetra.TaldeRa.UserActivity.DB.OneNoteViewTypeOneNoteViewChange", "OneNoteViewType").Value;
            }
            set
            {
                ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteViewType>("Weltetra.TaldeRa.UserActivity.DB.OneNoteViewTypeOneNoteViewChange", "OneNoteViewType").Value = value;
            }
        }
        /// <summary>
        /// Exposes the EntityReference itself for operations such as loading or reading the related
        /// key. Browsable(false) hides it from property grids.
        /// </summary>
        [global::System.ComponentModel.Browsable(false)]
        [DataMemberAttribute()]
        public EntityReference<OneNoteViewType> ViewTypeReference
        {
            get
            {
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteViewType>("Weltetra.TaldeRa.UserActivity.DB.OneNoteViewTypeOneNoteViewChange", "OneNoteViewType");
            }
            set
            {
                // Null is ignored, so assigning null leaves the current reference object in place.
                // A non-null value is installed as this end's reference.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OneNoteViewType>("Weltetra.TaldeRa.UserActivity.DB.OneNoteViewTypeOneNoteViewChange", "OneNoteViewType", value);
                }
            }
        }

        #endregion
    }
}
