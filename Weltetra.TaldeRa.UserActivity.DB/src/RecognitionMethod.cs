/*
 * Defines a lookup entity with an integer key and a required Name. It has no navigation
 * properties, so nothing in this class links it to other entities. The factory sends both values
 * through the same setters used for later edits, so the key guard and the null check on Name apply
 * from the start.
 */
using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="RecognitionMethod")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class RecognitionMethod : EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new RecognitionMethod object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static RecognitionMethod CreateRecognitionMethod(global::System.Int32 id, global::System.String name)
        {
            // Example: CreateRecognitionMethod(2, "a") yields Id 2 and Name "a". A null name
            // throws in the setter before the object is returned.
            RecognitionMethod recognitionMethod = new RecognitionMethod();
            recognitionMethod.Id = id;
            recognitionMethod.Name = name;
            return recognitionMethod;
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
                // Setting the key to its current value does nothing. Only a real change reaches
                // the hooks and the tracker.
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
                // The false argument makes null invalid, so SetValidValue throws a
                // ConstraintException. Empty strings pass.
                _Name = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Name");
                OnNameChanged();
            }
        }
        private global::System.String _Name;
        partial void OnNameChanging(global::System.String value);
        partial void OnNameChanged();
    
        #endregion
    
    }
}
