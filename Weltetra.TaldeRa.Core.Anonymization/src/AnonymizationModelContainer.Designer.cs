using System;
using System.Data.EntityClient;
using System.Data.Objects;
using System.Data.Objects.DataClasses;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.Serialization;

namespace Weltetra.TaldeRa.Core.Anonymization {
    #region Contexts
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    internal partial class AnonymizationModelContainer : ObjectContext {
        #region Constructors
    
        /// <summary>
        /// Initializes a new AnonymizationModelContainer object using the connection string found in the 'AnonymizationModelContainer' section of the application configuration file.
        /// </summary>
        public AnonymizationModelContainer()
            : base("name=AnonymizationModelContainer", "AnonymizationModelContainer") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new AnonymizationModelContainer object.
        /// </summary>
        public AnonymizationModelContainer(string connectionString)
            : base(connectionString, "AnonymizationModelContainer") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Initialize a new AnonymizationModelContainer object.
        /// </summary>
        public AnonymizationModelContainer(EntityConnection connection)
            : base(connection, "AnonymizationModelContainer") {
            this.ContextOptions.LazyLoadingEnabled = true;
        }
        #endregion
    
        #region ObjectSet Properties

        private ObjectSet<User> _Users;
        internal ObjectSet<User> Users {
            get {
                if ((_Users == null)) {
                    _Users = base.CreateObjectSet<User>("Users");
                }
                return _Users;
            }
        }

        private ObjectSet<Workstation> _Workstations;
        internal ObjectSet<Workstation> Workstations {
            get {
                if ((_Workstations == null)) {
                    _Workstations = base.CreateObjectSet<Workstation>("Workstations");
                }
                return _Workstations;
            }
        }

        private ObjectSet<Content> _Contents;
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public ObjectSet<Content> Contents {
            get {
                if ((this._Contents == null)) {
                    this._Contents = base.CreateObjectSet<Content>("Contents");
                }
                return this._Contents;
            }
        }
        #endregion
        #region AddTo Methods
    
        /// <summary>
        /// Deprecated Method for adding a new object to the Users EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        internal void AddToUsers(User user) {
            base.AddObject("Users", user);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the Workstations EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        internal void AddToWorkstations(Workstation workstation) {
            base.AddObject("Workstations", workstation);
        }

        /// <summary>
        /// Deprecated Method for adding a new object to the Contents EntitySet. Consider using the .Add method of the associated ObjectSet&lt;T&gt; property instead.
        /// </summary>
        public void AddToContents(Content content) {
            base.AddObject("Contents", content);
        }

        #endregion

        #region Stored Procedure Wrappers

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        public Content SpEnsureContent(byte[] data) 
        {
            if (data == null)
                throw new ArgumentNullException("data");
            return this.ExecuteStoreQuery<Content>("exec EnsureContent @data", typeof(Content).Name + "s", System.Data.Objects.MergeOption.AppendOnly, new SqlParameter("@data", data)).First();
        }

        #endregion

    }

    #endregion
    
    
    #region Entities
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.AnonymizationModel", Name="Content")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    public partial class Content : EntityObject {
        #region Factory Method
    
        /// <summary>
        /// Create a new Content object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="hash">Initial value of the Hash property.</param>
        /// <param name="data">Initial value of the Data property.</param>
        public static Content CreateContent(global::System.Int32 id, global::System.String hash, global::System.Byte[] data) {
            return new Content() {
				Id = id, Hash = hash, Data = data
} ;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Int32 Id {
            get {
                return _Id;
            }
            set {
                if (_Id != value) {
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.String Hash {
            get {
                return _Hash;
            }
            set {
                OnHashChanging(value);
                ReportPropertyChanging("Hash");
                _Hash = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Hash");
                OnHashChanged();
            }
        }
        private global::System.String _Hash;
        partial void OnHashChanging(global::System.String value);
        partial void OnHashChanged();
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        public global::System.Byte[] Data {
            get {
                return StructuralObject.GetValidValue(_Data);
            }
            set {
                OnDataChanging(value);
                ReportPropertyChanging("Data");
                _Data = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Data");
                OnDataChanged();
            }
        }
        private global::System.Byte[] _Data;
        partial void OnDataChanging(global::System.Byte[] value);
        partial void OnDataChanged();

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.AnonymizationModel", Name="User")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    internal partial class User : EntityObject {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        internal global::System.Int32 Id {
            get {
                return _Id;
            }
            set {
                if (_Id != value) {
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        internal global::System.String Login {
            get {
                return _Login;
            }
            set {
                OnLoginChanging(value);
                ReportPropertyChanging("Login");
                _Login = StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("Login");
                OnLoginChanged();
            }
        }
        private global::System.String _Login;
        partial void OnLoginChanging(global::System.String value);
        partial void OnLoginChanged();

        #endregion

    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.AnonymizationModel", Name="Workstation")]
    [Serializable()]
    [DataContractAttribute(IsReference=true)]
    internal partial class Workstation : EntityObject {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [DataMemberAttribute()]
        internal global::System.Int32 Id {
            get {
                return _Id;
            }
            set {
                if (_Id != value) {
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
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [DataMemberAttribute()]
        internal global::System.String Name {
            get {
                return _Name;
            }
            set {
                OnNameChanging(value);
                ReportPropertyChanging("Name");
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
    
    #endregion

    
}
