/*
 * Defines an entity with an integer key that records a named property, an integer value and a
 * timestamp. The factory sets Id, property and timestamp but not property_value, so that field
 * keeps its initializer of -1 until it is assigned. Each setter wraps its write in the changing
 * and changed notifications. Only Id skips them when the new value equals the old one.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="StarterAppStatus")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class StarterAppStatus : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new StarterAppStatus object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="property">Initial value of the property property.</param>
        /// <param name="timestamp">Initial value of the timestamp property.</param>
        public static StarterAppStatus CreateStarterAppStatus(global::System.Int32 id, global::System.String property, global::System.DateTime timestamp)
        {
            // Example: CreateStarterAppStatus(5, "x", t) yields Id 5, property "x", timestamp t
            // and property_value -1. A null property throws in its setter.
            StarterAppStatus starterAppStatus = new StarterAppStatus();
            starterAppStatus.Id = id;
            starterAppStatus.property = property;
            starterAppStatus.timestamp = timestamp;
            return starterAppStatus;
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
                // Reassigning the current key is skipped with no notifications. Any other value is
                // reported as a change to the entity key.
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
        public global::System.String property
        {
            get
            {
                return _property;
            }
            set
            {
                OnpropertyChanging(value);
                ReportPropertyChanging("property");
                // With false as the second argument, SetValidValue throws a ConstraintException
                // for null rather than storing it.
                _property = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("property");
                OnpropertyChanged();
            }
        }
        private global::System.String _property;
        partial void OnpropertyChanging(global::System.String value);
        partial void OnpropertyChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 property_value
        {
            get
            {
                return _property_value;
            }
            set
            {
                // Every write, including one of the current value, raises both hooks and is
                // reported to the tracker.
                OnproperyvalueChanging(value);
                ReportPropertyChanging("property_value");
                _property_value = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("property_value");
                OnproperyvalueChanged();
            }
        }
        /// <summary>
        /// Starts at -1 rather than 0 for any instance built by the constructor or the factory.
        /// Only the setter replaces it.
        /// </summary>
        private global::System.Int32 _property_value = -1;
        partial void OnproperyvalueChanging(global::System.Int32 value);
        partial void OnproperyvalueChanged();
    
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.DateTime timestamp
        {
            get
            {
                return _timestamp;
            }
            set
            {
                OntimestampChanging(value);
                ReportPropertyChanging("timestamp");
                // The field defaults to DateTime.MinValue, but the factory always overwrites it
                // with the caller's time.
                _timestamp = StructuralObject.SetValidValue(value);
                ReportPropertyChanged("timestamp");
                OntimestampChanged();
            }
        }
        private global::System.DateTime _timestamp;
        partial void OntimestampChanging(global::System.DateTime value);
        partial void OntimestampChanged();
    
        #endregion
    
    }
}
