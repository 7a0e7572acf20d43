/*
 * Declares Entity Framework entity classes built on EntityObject: NeutralEmotionalState, with
 * seven required Double values, an optional logTime and a link to a User; an abstract
 * OneNoteEvent, derived from Event, that adds an Int32 Hwnd; OneNoteNavigate, which links one
 * event to a notebook, a section, a section group and a page; and those four lookup entities.
 * Every scalar setter runs the same steps: a partial Changing hook, ReportPropertyChanging,
 * StructuralObject.SetValidValue, ReportPropertyChanged and a partial Changed hook, so the change
 * tracker sees each assignment. Relationships are kept in the RelationshipManager rather than in
 * fields, and are found by association and role strings that both ends must spell the same way.
 * Factory methods set only the non-nullable scalars and leave optional values and links for the
 * caller.
 */
using System;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    #region Entities
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="NeutralEmotionalState")]
    [global::System.Serializable()]
    public partial class NeutralEmotionalState : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new NeutralEmotionalState object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="x_eyes">Initial value of the x_eyes property.</param>
        /// <param name="x_eyebrows">Initial value of the x_eyebrows property.</param>
        /// <param name="x_lips_corners">Initial value of the x_lips_corners property.</param>
        /// <param name="y_lips_bottom_top">Initial value of the y_lips_bottom_top property.</param>
        /// <param name="y_lips_corner_top">Initial value of the y_lips_corner_top property.</param>
        /// <param name="y_lips_corner_bottom">Initial value of the y_lips_corner_bottom property.</param>
        /// <param name="y_eye_eyebrow">Initial value of the y_eye_eyebrow property.</param>
        public static NeutralEmotionalState CreateNeutralEmotionalState(global::System.Int32 id, global::System.Double x_eyes, global::System.Double x_eyebrows, global::System.Double x_lips_corners, global::System.Double y_lips_bottom_top, global::System.Double y_lips_corner_top, global::System.Double y_lips_corner_bottom, global::System.Double y_eye_eyebrow)
        {
            // Fills the eight non-nullable scalars through their public setters, so each one takes
            // the full notification path even on an object no context tracks yet. logTime stays
            // null and user_id stays unlinked until the caller sets them.
            NeutralEmotionalState neutralEmotionalState = new NeutralEmotionalState();
            // A new object already holds Id 0, so CreateNeutralEmotionalState(0, ...) skips the Id
            // setter body through its equality guard, while an id of 7 runs it and raises Changing
            // and Changed for "Id".
            neutralEmotionalState.Id = id;
            neutralEmotionalState.x_eyes = x_eyes;
            neutralEmotionalState.x_eyebrows = x_eyebrows;
            neutralEmotionalState.x_lips_corners = x_lips_corners;
            neutralEmotionalState.y_lips_bottom_top = y_lips_bottom_top;
            neutralEmotionalState.y_lips_corner_top = y_lips_corner_top;
            neutralEmotionalState.y_lips_corner_bottom = y_lips_corner_bottom;
            neutralEmotionalState.y_eye_eyebrow = y_eye_eyebrow;
            return neutralEmotionalState;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// Entity key (EntityKeyProperty=true). The context uses it to find the row and to match
        /// this object with tracked copies, so two instances with the same Id clash when both are
        /// attached to one context.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // The tracker rejects a change to a key property of an entity it already tracks.
                // The guard lets code assign the current key again, for example Id = 7 when it is
                // already 7, without reaching ReportPropertyChanging and so without that error.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    // ReportPropertyChanging has to run before the field is overwritten so the
                    // tracker can read the old value; ReportPropertyChanged runs after it so the
                    // tracker sees the new one. Swapping them or moving the assignment outside the
                    // pair loses the original value.
                    ReportPropertyChanging("Id");
                    // For an Int32 the SetValidValue overload has nothing to reject and gives back
                    // the value it was passed.
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        /// <summary>
        /// Partial hook declarations. If no other part of this partial class supplies a body, the
        /// calls in the setter do nothing; a body added elsewhere runs before the change is
        /// reported, with the incoming value, and can throw to stop the assignment.
        /// </summary>
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        /// <summary>
        /// Unlike Id, this setter has no equality guard. Assigning 1.5 when the field already holds
        /// 1.5 still reports a change, which can mark the property modified on an attached entity
        /// and put it into the next update.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Double x_eyes
        {
            get
            {
                return _x_eyes;
            }
            set
            {
                // The Changing hook runs before any notification, so an exception thrown from it
                // leaves both the field and the tracker untouched.
                OnX_eyesChanging(value);
                ReportPropertyChanging("x_eyes");
                _x_eyes = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("x_eyes");
                OnX_eyesChanged();
            }
        }
        /// <summary>
        /// Backing field that the getter reads directly. Writing it without the setter skips change
        /// reporting, and the tracker would not save that value.
        /// </summary>
        private global::System.Double _x_eyes;
        partial void OnX_eyesChanging(global::System.Double value);
        partial void OnX_eyesChanged();
    
        /// <summary>
        /// Same non-key, non-nullable Double pattern as x_eyes. The property name is matched to the
        /// conceptual model property of the same name through EdmScalarPropertyAttribute, so
        /// renaming it means changing the model as well.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Double x_eyebrows
        {
            get
            {
                return _x_eyebrows;
            }
            set
            {
                // Reports a change on every assignment, including one that does not alter the
                // stored value.
                OnX_eyebrowsChanging(value);
                ReportPropertyChanging("x_eyebrows");
                _x_eyebrows = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("x_eyebrows");
                OnX_eyebrowsChanged();
            }
        }
        private global::System.Double _x_eyebrows;
        partial void OnX_eyebrowsChanging(global::System.Double value);
        partial void OnX_eyebrowsChanged();
    
        /// <summary>
        /// Non-key Double handled the same way as the other measurement values. IsNullable=false
        /// only documents the model rule here, because a Double cannot hold null.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Double x_lips_corners
        {
            get
            {
                return _x_lips_corners;
            }
            set
            {
                OnX_lips_cornersChanging(value);
                // The string passed to ReportPropertyChanging and ReportPropertyChanged must match
                // the property name exactly, or the tracker cannot map the notification to a model
                // member.
                ReportPropertyChanging("x_lips_corners");
                _x_lips_corners = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("x_lips_corners");
                OnX_lips_cornersChanged();
            }
        }
        private global::System.Double _x_lips_corners;
        partial void OnX_lips_cornersChanging(global::System.Double value);
        partial void OnX_lips_cornersChanged();
    
        /// <summary>
        /// Required Double with the same unguarded setter as the other values in this entity.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Double y_lips_bottom_top
        {
            get
            {
                return _y_lips_bottom_top;
            }
            set
            {
                OnY_lips_bottom_topChanging(value);
                ReportPropertyChanging("y_lips_bottom_top");
                _y_lips_bottom_top = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("y_lips_bottom_top");
                OnY_lips_bottom_topChanged();
            }
        }
        private global::System.Double _y_lips_bottom_top;
        partial void OnY_lips_bottom_topChanging(global::System.Double value);
        partial void OnY_lips_bottom_topChanged();
    
        /// <summary>
        /// Required Double. The factory sets it from its y_lips_corner_top argument, which comes
        /// sixth in the parameter list.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Double y_lips_corner_top
        {
            get
            {
                return _y_lips_corner_top;
            }
            set
            {
                OnY_lips_corner_topChanging(value);
                ReportPropertyChanging("y_lips_corner_top");
                _y_lips_corner_top = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("y_lips_corner_top");
                OnY_lips_corner_topChanged();
            }
        }
        private global::System.Double _y_lips_corner_top;
        partial void OnY_lips_corner_topChanging(global::System.Double value);
        partial void OnY_lips_corner_topChanged();
    
        /// <summary>
        /// Required Double. The factory sets it from its seventh argument, so mixing up arguments
        /// of the same type compiles without error and stores the values in the wrong columns.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Double y_lips_corner_bottom
        {
            get
            {
                return _y_lips_corner_bottom;
            }
            set
            {
                OnY_lips_corner_bottomChanging(value);
                ReportPropertyChanging("y_lips_corner_bottom");
                _y_lips_corner_bottom = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("y_lips_corner_bottom");
                OnY_lips_corner_bottomChanged();
            }
        }
        private global::System.Double _y_lips_corner_bottom;
        partial void OnY_lips_corner_bottomChanging(global::System.Double value);
        partial void OnY_lips_corner_bottomChanged();
    
        /// <summary>
        /// Last required Double and the last parameter of CreateNeutralEmotionalState.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Double y_eye_eyebrow
        {
            get
            {
                return _y_eye_eyebrow;
            }
            set
            {
                OnY_eye_eyebrowChanging(value);
                ReportPropertyChanging("y_eye_eyebrow");
                _y_eye_eyebrow = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("y_eye_eyebrow");
                OnY_eye_eyebrowChanged();
            }
        }
        private global::System.Double _y_eye_eyebrow;
        partial void OnY_eye_eyebrowChanging(global::System.Double value);
        partial void OnY_eye_eyebrowChanged();
    
        /// <summary>
        /// This is the only scalar in this entity marked IsNullable=true. The factory never sets
        /// it, so it stays null unless the caller assigns a DateTime.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        public Nullable<global::System.DateTime> logTime
        {
            get
            {
                return _logTime;
            }
            set
            {
                OnLogTimeChanging(value);
                ReportPropertyChanging("logTime");
                // The Nullable<DateTime> overload of SetValidValue accepts null, so assigning null
                // clears the time and still raises the change notifications.
                _logTime = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("logTime");
                OnLogTimeChanged();
            }
        }
        private Nullable<global::System.DateTime> _logTime;
        partial void OnLogTimeChanging(Nullable<global::System.DateTime> value);
        partial void OnLogTimeChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "NeutralEmotionalStateUser", "User")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public User user_id
        {
            get
            {
                // Reads the related User through the entity reference named by the association and
                // role strings. The result is null when no User is linked or the link has not been
                // loaded into this object.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("Weltetra.TaldeRa.UserActivity.DB.NeutralEmotionalStateUser", "User").Value;
            }
            // Assigning a User links it through the relationship manager and updates the tracked
            // relationship; assigning null removes the link.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("Weltetra.TaldeRa.UserActivity.DB.NeutralEmotionalStateUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<User> user_idReference
        {
            get
            {
                // Returns the EntityReference itself rather than the User, so callers can load the
                // link explicitly or inspect its key. It uses the same association and role
                // strings as user_id, so both members see one link.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("Weltetra.TaldeRa.UserActivity.DB.NeutralEmotionalStateUser", "User");
            }
            set
            {
                // A null value is ignored, so the existing reference object is kept. A non-null
                // value is installed through InitializeRelatedReference, as when a serialized
                // reference is hooked up again.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("Weltetra.TaldeRa.UserActivity.DB.NeutralEmotionalStateUser", "User", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Runtime.Serialization.KnownType(typeof(OneNoteNavigate))]
    [global::System.Runtime.Serialization.KnownType(typeof(OneNoteViewChange))]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="OneNoteEvent")]
    [global::System.Serializable()]
    public abstract partial class OneNoteEvent : Event
    {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.Int32 Hwnd
        {
            // OneNoteEvent is abstract, so only derived entities such as OneNoteNavigate are
            // created; they all inherit Hwnd. The KnownType attributes let DataContractSerializer
            // accept OneNoteNavigate and OneNoteViewChange where an OneNoteEvent is declared.
            get
            {
                return _Hwnd;
            }
            set
            {
                // Non-key Int32 with no equality guard, so every assignment is reported, including
                // one that repeats the current value.
                OnHwndChanging(value);
                ReportPropertyChanging("Hwnd");
                _Hwnd = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("Hwnd");
                OnHwndChanged();
            }
        }
        private global::System.Int32 _Hwnd;
        partial void OnHwndChanging(global::System.Int32 value);
        partial void OnHwndChanged();

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="OneNoteNavigate")]
    [global::System.Serializable()]
    public partial class OneNoteNavigate : OneNoteEvent
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OneNoteNavigate object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isMilestone">Initial value of the IsMilestone property.</param>
        /// <param name="time">Initial value of the Time property.</param>
        /// <param name="hwnd">Initial value of the Hwnd property.</param>
        public static OneNoteNavigate CreateOneNoteNavigate(global::System.Int32 id, global::System.Boolean isMilestone, global::System.DateTime time, global::System.Int32 hwnd)
        {
            // Id, IsMilestone and Time are set through members inherited from Event, and Hwnd is
            // set through OneNoteEvent. All four links stay empty until the caller assigns them.
            OneNoteNavigate oneNoteNavigate = new OneNoteNavigate();
            oneNoteNavigate.Id = id;
            oneNoteNavigate.IsMilestone = isMilestone;
            oneNoteNavigate.Time = time;
            // Reaches the setter declared on OneNoteEvent, which reports the change under the name
            // "Hwnd".
            oneNoteNavigate.Hwnd = hwnd;
            return oneNoteNavigate;
        }

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNoteNotebookOneNoteNavigate", "OneNoteNotebook")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OneNoteNotebook Notebook
        {
            get
            {
                // Association OneNoteNotebookOneNoteNavigate with role OneNoteNotebook.
                // OneNoteNotebook.OneNoteNavigates uses the same association name, and that shared
                // name is what ties the two ends into one relationship.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteNotebook>("Weltetra.TaldeRa.UserActivity.DB.OneNoteNotebookOneNoteNavigate", "OneNoteNotebook").Value;
            }
            // Setting a notebook here also puts this event into that notebook's OneNoteNavigates
            // collection, because both ends share one relationship; setting null takes it out of
            // that collection.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteNotebook>("Weltetra.TaldeRa.UserActivity.DB.OneNoteNotebookOneNoteNavigate", "OneNoteNotebook").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<OneNoteNotebook> NotebookReference
        {
            get
            {
                // Returns the reference object for Notebook so that callers can load it explicitly
                // or read its key.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteNotebook>("Weltetra.TaldeRa.UserActivity.DB.OneNoteNotebookOneNoteNavigate", "OneNoteNotebook");
            }
            set
            {
                // A null value is ignored; a non-null one replaces the reference object through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OneNoteNotebook>("Weltetra.TaldeRa.UserActivity.DB.OneNoteNotebookOneNoteNavigate", "OneNoteNotebook", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNoteSectionOneNoteNavigate", "OneNoteSection")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OneNoteSection Section
        {
            get
            {
                // Single-valued end of OneNoteSectionOneNoteNavigate. Its counterpart collection
                // is OneNoteSection.OneNoteNavigates, and the association string must stay
                // identical on both sides.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteSection>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionOneNoteNavigate", "OneNoteSection").Value;
            }
            // Changes the Section link and, through the shared relationship, the membership of
            // this event in the section's collection.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteSection>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionOneNoteNavigate", "OneNoteSection").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<OneNoteSection> SectionReference
        {
            get
            {
                // Same reference that Section reads and writes, exposed so callers can load it or
                // check its key.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteSection>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionOneNoteNavigate", "OneNoteSection");
            }
            set
            {
                // Keeps the current reference when null is assigned.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OneNoteSection>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionOneNoteNavigate", "OneNoteSection", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNoteSectionGroupOneNoteNavigate", "OneNoteSectionGroup")]
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OneNoteSectionGroup SectionGroup
        {
            get
            {
                // Single-valued end of OneNoteSectionGroupOneNoteNavigate.
                // OneNoteSectionGroup.OneNoteNavigates is the other end.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteSectionGroup>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionGroupOneNoteNavigate", "OneNoteSectionGroup").Value;
            }
            // Assigning a section group updates both ends of the relationship; null unlinks this
            // event.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteSectionGroup>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionGroupOneNoteNavigate", "OneNoteSectionGroup").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<OneNoteSectionGroup> SectionGroupReference
        {
            get
            {
                // Returns the EntityReference for SectionGroup, which holds the link and its key.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNoteSectionGroup>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionGroupOneNoteNavigate", "OneNoteSectionGroup");
            }
            set
            {
                // Null is ignored; otherwise the reference object is replaced through
                // InitializeRelatedReference.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OneNoteSectionGroup>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionGroupOneNoteNavigate", "OneNoteSectionGroup", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNotePageOneNoteNavigate", "OneNotePage")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public OneNotePage Page
        {
            get
            {
                // Single-valued end of OneNotePageOneNoteNavigate, paired with
                // OneNotePage.OneNoteNavigates. Page, Notebook, Section and SectionGroup are
                // independent links, and nothing here checks that they agree with one another.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNotePage>("Weltetra.TaldeRa.UserActivity.DB.OneNotePageOneNoteNavigate", "OneNotePage").Value;
            }
            // Links or unlinks the page, and the page's OneNoteNavigates collection changes to
            // match.
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNotePage>("Weltetra.TaldeRa.UserActivity.DB.OneNotePageOneNoteNavigate", "OneNotePage").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.ComponentModel.BrowsableAttribute(false)]
        [global::System.Runtime.Serialization.DataMember()]
        public global::System.Data.Objects.DataClasses.EntityReference<OneNotePage> PageReference
        {
            get
            {
                // Reference object behind Page, exposed so callers can load it explicitly or read
                // its key.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<OneNotePage>("Weltetra.TaldeRa.UserActivity.DB.OneNotePageOneNoteNavigate", "OneNotePage");
            }
            set
            {
                // Keeps the existing reference when null is assigned, as the other reference
                // setters do.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<OneNotePage>("Weltetra.TaldeRa.UserActivity.DB.OneNotePageOneNoteNavigate", "OneNotePage", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="OneNoteNotebook")]
    [global::System.Serializable()]
    public partial class OneNoteNotebook : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OneNoteNotebook object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="notebookId">Initial value of the NotebookId property.</param>
        public static OneNoteNotebook CreateOneNoteNotebook(global::System.Int32 id, global::System.String name, global::System.String notebookId)
        {
            // Name and notebookId pass through setters that reject null, so
            // CreateOneNoteNotebook(1, null, "x") throws before the object is returned.
            OneNoteNotebook oneNoteNotebook = new OneNoteNotebook();
            oneNoteNotebook.Id = id;
            oneNoteNotebook.Name = name;
            oneNoteNotebook.NotebookId = notebookId;
            return oneNoteNotebook;
        }

        #endregion
        #region Primitive Properties
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                // Same key guard as the other entities: assigning the current Id does nothing and
                // never reaches the tracker.
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // The second argument false marks the string as non-nullable, so SetValidValue
                // throws a ConstraintException for null. An empty string is accepted.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String NotebookId
        {
            get
            {
                return _NotebookId;
            }
            set
            {
                OnNotebookIdChanging(value);
                ReportPropertyChanging("NotebookId");
                // Same non-null rule as Name. NotebookId is a plain string column and is separate
                // from the Int32 key Id.
                _NotebookId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("NotebookId");
                OnNotebookIdChanged();
            }
        }
        private global::System.String _NotebookId;
        partial void OnNotebookIdChanging(global::System.String value);
        partial void OnNotebookIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNoteNotebookOneNoteNavigate", "OneNoteNavigate")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<OneNoteNavigate> OneNoteNavigates
        {
            get
            {
                // Many end of OneNoteNotebookOneNoteNavigate. Adding an event here sets that
                // event's Notebook to this notebook, and removing it clears the link, because both
                // ends share one relationship.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OneNoteNavigate>("Weltetra.TaldeRa.UserActivity.DB.OneNoteNotebookOneNoteNavigate", "OneNoteNavigate");
            }
            set
            {
                // Null is ignored, so the collection object the manager already holds stays in
                // place; a non-null collection replaces it through InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OneNoteNavigate>("Weltetra.TaldeRa.UserActivity.DB.OneNoteNotebookOneNoteNavigate", "OneNoteNavigate", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="OneNotePage")]
    [global::System.Serializable()]
    public partial class OneNotePage : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OneNotePage object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="pageId">Initial value of the PageId property.</param>
        public static OneNotePage CreateOneNotePage(global::System.Int32 id, global::System.String name, global::System.String pageId)
        {
            // Sets the key and both required strings. A null name or pageId makes the matching
            // setter throw, and the OneNoteNavigates collection starts with nothing added.
            OneNotePage oneNotePage = new OneNotePage();
            oneNotePage.Id = id;
            oneNotePage.Name = name;
            oneNotePage.PageId = pageId;
            return oneNotePage;
        }

        #endregion
        #region Primitive Properties
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // SetValidValue with false throws for a null Name, after the Changing hook and
                // ReportPropertyChanging have already run.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String PageId
        {
            get
            {
                return _PageId;
            }
            set
            {
                OnPageIdChanging(value);
                ReportPropertyChanging("PageId");
                // Non-null rule for PageId, which is stored apart from the Int32 key Id.
                _PageId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("PageId");
                OnPageIdChanged();
            }
        }
        private global::System.String _PageId;
        partial void OnPageIdChanging(global::System.String value);
        partial void OnPageIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNotePageOneNoteNavigate", "OneNoteNavigate")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<OneNoteNavigate> OneNoteNavigates
        {
            get
            {
                // Collection side of OneNotePageOneNoteNavigate, the counterpart of
                // OneNoteNavigate.Page; changes made on either end show up on the other.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OneNoteNavigate>("Weltetra.TaldeRa.UserActivity.DB.OneNotePageOneNoteNavigate", "OneNoteNavigate");
            }
            set
            {
                // Assigning null leaves the current collection unchanged.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OneNoteNavigate>("Weltetra.TaldeRa.UserActivity.DB.OneNotePageOneNoteNavigate", "OneNoteNavigate", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="OneNoteSection")]
    [global::System.Serializable()]
    public partial class OneNoteSection : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OneNoteSection object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="sectionId">Initial value of the SectionId property.</param>
        public static OneNoteSection CreateOneNoteSection(global::System.Int32 id, global::System.String name, global::System.String sectionId)
        {
            // Sets the key, then Name, then SectionId. A null in either string throws from the
            // setter, leaving a partly filled object that is never returned.
            OneNoteSection oneNoteSection = new OneNoteSection();
            oneNoteSection.Id = id;
            oneNoteSection.Name = name;
            oneNoteSection.SectionId = sectionId;
            return oneNoteSection;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // Rejects null with a ConstraintException, as Name does in the other lookup
                // entities.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String SectionId
        {
            get
            {
                return _SectionId;
            }
            set
            {
                OnSectionIdChanging(value);
                ReportPropertyChanging("SectionId");
                // SectionId must not be null; like the other string identifiers it is not part of
                // the entity key.
                _SectionId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SectionId");
                OnSectionIdChanged();
            }
        }
        private global::System.String _SectionId;
        partial void OnSectionIdChanging(global::System.String value);
        partial void OnSectionIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNoteSectionOneNoteNavigate", "OneNoteNavigate")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<OneNoteNavigate> OneNoteNavigates
        {
            get
            {
                // Many end of OneNoteSectionOneNoteNavigate, matched with OneNoteNavigate.Section
                // by the shared association name.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OneNoteNavigate>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionOneNoteNavigate", "OneNoteNavigate");
            }
            set
            {
                // Null is ignored; otherwise the manager's collection is replaced through
                // InitializeRelatedCollection.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OneNoteNavigate>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionOneNoteNavigate", "OneNoteNavigate", value);
                }
            }
        }

        #endregion

    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference = true)]
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="OneNoteSectionGroup")]
    [global::System.Serializable()]
    public partial class OneNoteSectionGroup : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new OneNoteSectionGroup object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        /// <param name="sectionGroupId">Initial value of the SectionGroupId property.</param>
        public static OneNoteSectionGroup CreateOneNoteSectionGroup(global::System.Int32 id, global::System.String name, global::System.String sectionGroupId)
        {
            // Same construction as the other lookup entities: key first, then the two required
            // strings, each checked for null by its setter.
            OneNoteSectionGroup oneNoteSectionGroup = new OneNoteSectionGroup();
            oneNoteSectionGroup.Id = id;
            oneNoteSectionGroup.Name = name;
            oneNoteSectionGroup.SectionGroupId = sectionGroupId;
            return oneNoteSectionGroup;
        }
        #endregion
        #region Primitive Properties
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        public global::System.Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                if (_Id != value)
                {
                    OnIdChanging(value);
                    ReportPropertyChanging("Id");
                    _Id = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                    ReportPropertyChanged("Id");
                    OnIdChanged();
                }
            }
        }
        private global::System.Int32 _Id;
        partial void OnIdChanging(global::System.Int32 value);
        partial void OnIdChanged();
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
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
                // The false argument makes null invalid, so a null Name throws rather than being
                // stored.
                _Name = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        [global::System.Runtime.Serialization.DataMember()]
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        public global::System.String SectionGroupId
        {
            get
            {
                return _SectionGroupId;
            }
            set
            {
                OnSectionGroupIdChanging(value);
                ReportPropertyChanging("SectionGroupId");
                // SectionGroupId follows the same non-null rule and is separate from the Int32 key
                // Id.
                _SectionGroupId = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("SectionGroupId");
                OnSectionGroupIdChanged();
            }
        }
        private global::System.String _SectionGroupId;
        partial void OnSectionGroupIdChanging(global::System.String value);
        partial void OnSectionGroupIdChanged();

        #endregion

    
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()]
        [global::System.Xml.Serialization.SoapIgnoreAttribute()]
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "OneNoteSectionGroupOneNoteNavigate", "OneNoteNavigate")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Data.Objects.DataClasses.EntityCollection<OneNoteNavigate> OneNoteNavigates
        {
            get
            {
                // Many end of OneNoteSectionGroupOneNoteNavigate, the counterpart of
                // OneNoteNavigate.SectionGroup; adding or removing events here rewrites their
                // SectionGroup link.
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<OneNoteNavigate>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionGroupOneNoteNavigate", "OneNoteNavigate");
            }
            set
            {
                // Keeps the existing collection when null is assigned.
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<OneNoteNavigate>("Weltetra.TaldeRa.UserActivity.DB.OneNoteSectionGroupOneNoteNavigate", "OneNoteNavigate", value);
                }
            }
        }

        #endregion

    }

    #endregion

}
