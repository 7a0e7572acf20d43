using System;
using System.Data.Objects.DataClasses;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Weltetra.TaldeRa.UserActivity.DB
{
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="WebBookmark")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class WebBookmark : WebEvent
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new WebBookmark object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="isMilestone">Initial value of the IsMilestone property.</param>
        /// <param name="time">Initial value of the Time property.</param>
        /// <param name="sessionId">Initial value of the SessionId property.</param>
        /// <param name="name">Initial value of the Name property.</param>
        public static WebBookmark CreateWebBookmark(global::System.Int32 id, global::System.Boolean isMilestone, global::System.DateTime time, global::System.Int32 sessionId, global::System.String name)
        {
            // Id, IsMilestone, Time and SessionId are set through inherited setters. Url is left
            // unset, and a null name makes the Name setter throw.
            WebBookmark webBookmark = new WebBookmark();
            webBookmark.Id = id;
            webBookmark.IsMilestone = isMilestone;
            webBookmark.Time = time;
            webBookmark.SessionId = sessionId;
            webBookmark.Name = name;
            return webBookmark;
        }
        #endregion
        #region Primitive Properties
    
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
                // The change is reported before the write so the tracker keeps the original name.
                OnNameChanging(value);
                ReportPropertyChanging("Name");
                // The false argument rejects null with a ConstraintException.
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
