/*
 * Defines a lookup entity with an integer key and a required Name that WebNavigate events point
 * to. The factory sends both values through the setters, so the key guard and the null check on
 * Name apply at creation. The WebNavigates collection is the many end of
 * WebNavigationTypeWebNavigate, the same relationship that WebNavigate.WebNavigationType reads, so
 * changes on either side are mirrored on the other.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="WebNavigationType")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WebNavigationType : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new WebNavigationType object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static WebNavigationType CreateWebNavigationType(global::System.Int32 id, global::System.String name)
        {
            // Id is set first, then Name. A null name throws there and no object is returned.
            WebNavigationType webNavigationType = new WebNavigationType();
            webNavigationType.Id = id;
            webNavigationType.Name = name;
            return webNavigationType;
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
                // Writing the existing key returns at once. A different key is reported to the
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
                // Passing false makes SetValidValue throw a ConstraintException for null. An empty
                // string is stored as is.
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
        [EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "WebNavigationTypeWebNavigate", "WebNavigate")]
        public EntityCollection<WebNavigate> WebNavigates
        {
            get
            {
                // Returns the context-managed set of navigations pointing at this type. Adding a
                // WebNavigate here sets that event's WebNavigationType to this instance.
                return ((IEntityWithRelationships)this).RelationshipManager.GetRelatedCollection<WebNavigate>("Weltetra.TaldeRa.UserActivity.DB.WebNavigationTypeWebNavigate", "WebNavigate");
            }
            set
            {
                // Null is ignored. A non-null collection is installed as this end.
                if ((value != null))
                {
                    ((IEntityWithRelationships)this).RelationshipManager.InitializeRelatedCollection<WebNavigate>("Weltetra.TaldeRa.UserActivity.DB.WebNavigationTypeWebNavigate", "WebNavigate", value);
                }
            }
        }

        #endregion
    }
}
