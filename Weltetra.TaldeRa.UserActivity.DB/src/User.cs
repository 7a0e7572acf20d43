/*
 * Defines the user entity: an integer key, a required Login, and three one-to-many collections
 * reaching Activity, CameraState and EmotionSequence entities through separate relationships. The
 * factory fills the two scalars through their setters, so null logins fail at creation. Each
 * collection getter asks the relationship manager for the related end by relationship name and
 * role, so the context owns these collections and keeps the other ends in step. IsReference
 * serialization keeps a single user instance when several related objects point to it.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="User")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class User : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new User object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="login">Initial value of the Login property.</param>
        public static User CreateUser(global::System.Int32 id, global::System.String login)
        {
            // Example: CreateUser(1, "u") returns a user with Id 1, Login "u" and three empty
            // relationship collections. CreateUser(1, null) throws from the Login setter.
            User user = new User();
            user.Id = id;
            user.Login = login;
            return user;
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
                // A write of the current key is a no-op. Any other value is reported to the
                // tracker as a key change.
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
        public global::System.String Login
        {
            get
            {
                return _Login;
            }
            set
            {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                // The false argument makes SetValidValue throw a ConstraintException for null. The
                // changing hook and notification have already run by then.
                _Login = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();
    
        #endregion
    
        #region Navigation Properties
    
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "UserActivity", "Activity")]
        public EntityCollection<Activity> Activities
        {
            get
            {
                // Returns the collection for the user end of the UserActivity relationship. Adding
                // an Activity here links it to this user in the context.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<Activity>("Weltetra.TaldeRa.UserActivity.DB.UserActivity", "Activity");
            }
            set
            {
                // Null is ignored. A non-null collection becomes this end's related collection.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<Activity>("Weltetra.TaldeRa.UserActivity.DB.UserActivity", "Activity", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "CameraStateUser", "CameraState")]
        public EntityCollection<CameraState> CameraStates
        {
            get
            {
                // Uses the CameraStateUser relationship. It is kept separate from Activities, so
                // each collection tracks only its own entity type.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateUser", "CameraState");
            }
            set
            {
                // Null is ignored here as well. Only a non-null collection replaces this end.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateUser", "CameraState", value);
                }
            }
        }
        [XmlIgnoreAttribute()]
        [SoapIgnoreAttribute()]
        [DataMemberAttribute()]
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "EmotionSequenceUser", "EmotionSequence")]
        public EntityCollection<EmotionSequence> EmotionSequences
        {
            get
            {
                // Uses the EmotionSequenceUser relationship, again with this user as the one end.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<EmotionSequence>("Weltetra.TaldeRa.UserActivity.DB.EmotionSequenceUser", "EmotionSequence");
            }
            set
            {
                // Null leaves the current collection untouched. A non-null collection is installed
                // as this end.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<EmotionSequence>("Weltetra.TaldeRa.UserActivity.DB.EmotionSequenceUser", "EmotionSequence", value);
                }
            }
        }

        #endregion
    }
}
