namespace Weltetra.TaldeRa.UserActivity.DB
{
    #region Entities
	
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="CombinedEmotions")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class CombinedEmotions : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new CombinedEmotions object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="first_emotion">Initial value of the first_emotion property.</param>
        /// <param name="first_probability">Initial value of the first_probability property.</param>
        /// <param name="second_emotion">Initial value of the second_emotion property.</param>
        /// <param name="second_probability">Initial value of the second_probability property.</param>
        /// <param name="third_emotion">Initial value of the third_emotion property.</param>
        /// <param name="third_probability">Initial value of the third_probability property.</param>
        public static CombinedEmotions CreateCombinedEmotions(global::System.Int32 id, global::System.String first_emotion, global::System.Double first_probability, global::System.String second_emotion, global::System.Double second_probability, global::System.String third_emotion, global::System.Double third_probability)
        {
            CombinedEmotions combinedEmotions = new CombinedEmotions();
            combinedEmotions.Id = id;
            combinedEmotions.first_emotion = first_emotion;
            combinedEmotions.first_probability = first_probability;
            combinedEmotions.second_emotion = second_emotion;
            combinedEmotions.second_probability = second_probability;
            combinedEmotions.third_emotion = third_emotion;
            combinedEmotions.third_probability = third_probability;
            return combinedEmotions;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String first_emotion
        {
            get
            {
                return _first_emotion;
            }
            set
            {
                Onfirst_emotionChanging(value);
                ReportPropertyChanging("first_emotion");
                _first_emotion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("first_emotion");
                Onfirst_emotionChanged();
            }
        }
        private global::System.String _first_emotion;
        partial void Onfirst_emotionChanging(global::System.String value);
        partial void Onfirst_emotionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double first_probability
        {
            get
            {
                return _first_probability;
            }
            set
            {
                Onfirst_probabilityChanging(value);
                ReportPropertyChanging("first_probability");
                _first_probability = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("first_probability");
                Onfirst_probabilityChanged();
            }
        }
        private global::System.Double _first_probability;
        partial void Onfirst_probabilityChanging(global::System.Double value);
        partial void Onfirst_probabilityChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String second_emotion
        {
            get
            {
                return _second_emotion;
            }
            set
            {
                Onsecond_emotionChanging(value);
                ReportPropertyChanging("second_emotion");
                _second_emotion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("second_emotion");
                Onsecond_emotionChanged();
            }
        }
        private global::System.String _second_emotion;
        partial void Onsecond_emotionChanging(global::System.String value);
        partial void Onsecond_emotionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double second_probability
        {
            get
            {
                return _second_probability;
            }
            set
            {
                Onsecond_probabilityChanging(value);
                ReportPropertyChanging("second_probability");
                _second_probability = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("second_probability");
                Onsecond_probabilityChanged();
            }
        }
        private global::System.Double _second_probability;
        partial void Onsecond_probabilityChanging(global::System.Double value);
        partial void Onsecond_probabilityChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String third_emotion
        {
            get
            {
                return _third_emotion;
            }
            set
            {
                Onthird_emotionChanging(value);
                ReportPropertyChanging("third_emotion");
                _third_emotion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("third_emotion");
                Onthird_emotionChanged();
            }
        }
        private global::System.String _third_emotion;
        partial void Onthird_emotionChanging(global::System.String value);
        partial void Onthird_emotionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double third_probability
        {
            get
            {
                return _third_probability;
            }
            set
            {
                Onthird_probabilityChanging(value);
                ReportPropertyChanging("third_probability");
                _third_probability = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("third_probability");
                Onthird_probabilityChanged();
            }
        }
        private global::System.Double _third_probability;
        partial void Onthird_probabilityChanging(global::System.Double value);
        partial void Onthird_probabilityChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "CombinedEmotionCameraState", "CameraState")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CameraState CameraState
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CombinedEmotionCameraState", "CameraState").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CombinedEmotionCameraState", "CameraState").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<CameraState> CameraStateReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CombinedEmotionCameraState", "CameraState");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CombinedEmotionCameraState", "CameraState", value);
                }
            }
        }

        #endregion
    }
    
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="Emotions")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class Emotions : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new Emotions object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        public static Emotions CreateEmotions(global::System.Int32 id)
        {
            Emotions emotions = new Emotions();
            emotions.Id = id;
            return emotions;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double anger
        {
            get
            {
                return _anger;
            }
            set
            {
                OnangerChanging(value);
                ReportPropertyChanging("anger");
                _anger = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("anger");
                OnangerChanged();
            }
        }
        private global::System.Double _anger = -1D;
        partial void OnangerChanging(global::System.Double value);
        partial void OnangerChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double disgust
        {
            get
            {
                return _disgust;
            }
            set
            {
                OndisgustChanging(value);
                ReportPropertyChanging("disgust");
                _disgust = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("disgust");
                OndisgustChanged();
            }
        }
        private global::System.Double _disgust = -1D;
        partial void OndisgustChanging(global::System.Double value);
        partial void OndisgustChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double fear
        {
            get
            {
                return _fear;
            }
            set
            {
                OnfearChanging(value);
                ReportPropertyChanging("fear");
                _fear = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("fear");
                OnfearChanged();
            }
        }
        private global::System.Double _fear = -1D;
        partial void OnfearChanging(global::System.Double value);
        partial void OnfearChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double happiness
        {
            get
            {
                return _happiness;
            }
            set
            {
                OnhappinessChanging(value);
                ReportPropertyChanging("happiness");
                _happiness = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("happiness");
                OnhappinessChanged();
            }
        }
        private global::System.Double _happiness = -1D;
        partial void OnhappinessChanging(global::System.Double value);
        partial void OnhappinessChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double sadness
        {
            get
            {
                return _sadness;
            }
            set
            {
                OnsadnessChanging(value);
                ReportPropertyChanging("sadness");
                _sadness = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("sadness");
                OnsadnessChanged();
            }
        }
        private global::System.Double _sadness = -1D;
        partial void OnsadnessChanging(global::System.Double value);
        partial void OnsadnessChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double surprise
        {
            get
            {
                return _surprise;
            }
            set
            {
                OnsurpriseChanging(value);
                ReportPropertyChanging("surprise");
                _surprise = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("surprise");
                OnsurpriseChanged();
            }
        }
        private global::System.Double _surprise = -1D;
        partial void OnsurpriseChanging(global::System.Double value);
        partial void OnsurpriseChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Double exhaustion
        {
            get
            {
                return _exhaustion;
            }
            set
            {
                OnexhaustionChanging(value);
                ReportPropertyChanging("exhaustion");
                _exhaustion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("exhaustion");
                OnexhaustionChanged();
            }
        }
        private global::System.Double _exhaustion = -1D;
        partial void OnexhaustionChanging(global::System.Double value);
        partial void OnexhaustionChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "CameraStateEmotions", "CameraState")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public CameraState cam_state_id
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateEmotions", "CameraState").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateEmotions", "CameraState").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<CameraState> cam_state_idReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateEmotions", "CameraState");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateEmotions", "CameraState", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "EmotionsRecognitionMethod", "RecognitionMethod")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public RecognitionMethod method_id
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RecognitionMethod>("Weltetra.TaldeRa.UserActivity.DB.EmotionsRecognitionMethod", "RecognitionMethod").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RecognitionMethod>("Weltetra.TaldeRa.UserActivity.DB.EmotionsRecognitionMethod", "RecognitionMethod").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<RecognitionMethod> method_idReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<RecognitionMethod>("Weltetra.TaldeRa.UserActivity.DB.EmotionsRecognitionMethod", "RecognitionMethod");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<RecognitionMethod>("Weltetra.TaldeRa.UserActivity.DB.EmotionsRecognitionMethod", "RecognitionMethod", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="EmotionSequence")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class EmotionSequence : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new EmotionSequence object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="emotion">Initial value of the emotion property.</param>
        /// <param name="start">Initial value of the start property.</param>
        /// <param name="end">Initial value of the end property.</param>
        /// <param name="finished">Initial value of the finished property.</param>
        public static EmotionSequence CreateEmotionSequence(global::System.Int32 id, global::System.String emotion, global::System.DateTime start, global::System.DateTime end, global::System.Boolean finished)
        {
            EmotionSequence emotionSequence = new EmotionSequence();
            emotionSequence.Id = id;
            emotionSequence.emotion = emotion;
            emotionSequence.start = start;
            emotionSequence.end = end;
            emotionSequence.finished = finished;
            return emotionSequence;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.String emotion
        {
            get
            {
                return _emotion;
            }
            set
            {
                OnemotionChanging(value);
                ReportPropertyChanging("emotion");
                _emotion = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value, false);
                ReportPropertyChanged("emotion");
                OnemotionChanged();
            }
        }
        private global::System.String _emotion;
        partial void OnemotionChanging(global::System.String value);
        partial void OnemotionChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime start
        {
            get
            {
                return _start;
            }
            set
            {
                OnstartChanging(value);
                ReportPropertyChanging("start");
                _start = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("start");
                OnstartChanged();
            }
        }
        private global::System.DateTime _start;
        partial void OnstartChanging(global::System.DateTime value);
        partial void OnstartChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.DateTime end
        {
            get
            {
                return _end;
            }
            set
            {
                OnendChanging(value);
                ReportPropertyChanging("end");
                _end = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("end");
                OnendChanged();
            }
        }
        private global::System.DateTime _end;
        partial void OnendChanging(global::System.DateTime value);
        partial void OnendChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Boolean finished
        {
            get
            {
                return _finished;
            }
            set
            {
                OnfinishedChanging(value);
                ReportPropertyChanging("finished");
                _finished = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("finished");
                OnfinishedChanged();
            }
        }
        private global::System.Boolean _finished;
        partial void OnfinishedChanging(global::System.Boolean value);
        partial void OnfinishedChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "EmotionSequenceUser", "User")]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public User User
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("Weltetra.TaldeRa.UserActivity.DB.EmotionSequenceUser", "User").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("Weltetra.TaldeRa.UserActivity.DB.EmotionSequenceUser", "User").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<User> UserReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<User>("Weltetra.TaldeRa.UserActivity.DB.EmotionSequenceUser", "User");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<User>("Weltetra.TaldeRa.UserActivity.DB.EmotionSequenceUser", "User", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="FacePoint")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class FacePoint : global::System.Data.Objects.DataClasses.EntityObject
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new FacePoint object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="x">Initial value of the x property.</param>
        /// <param name="y">Initial value of the y property.</param>
        public static FacePoint CreateFacePoint(global::System.Int32 id, global::System.Int32 x, global::System.Int32 y)
        {
            FacePoint facePoint = new FacePoint();
            facePoint.Id = id;
            facePoint.x = x;
            facePoint.y = y;
            return facePoint;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=true, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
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

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 x
        {
            get
            {
                return _x;
            }
            set
            {
                OnxChanging(value);
                ReportPropertyChanging("x");
                _x = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("x");
                OnxChanged();
            }
        }
        private global::System.Int32 _x;
        partial void OnxChanging(global::System.Int32 value);
        partial void OnxChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 y
        {
            get
            {
                return _y;
            }
            set
            {
                OnyChanging(value);
                ReportPropertyChanging("y");
                _y = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("y");
                OnyChanged();
            }
        }
        private global::System.Int32 _y;
        partial void OnyChanging(global::System.Int32 value);
        partial void OnyChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> rx
        {
            get
            {
                return _rx;
            }
            set
            {
                OnrxChanging(value);
                ReportPropertyChanging("rx");
                _rx = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("rx");
                OnrxChanged();
            }
        }
        private global::System.Nullable<global::System.Double> _rx;
        partial void OnrxChanging(global::System.Nullable<global::System.Double> value);
        partial void OnrxChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=true)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Nullable<global::System.Double> ry
        {
            get
            {
                return _ry;
            }
            set
            {
                OnryChanging(value);
                ReportPropertyChanging("ry");
                _ry = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("ry");
                OnryChanged();
            }
        }
        private global::System.Nullable<global::System.Double> _ry;
        partial void OnryChanging(global::System.Nullable<global::System.Double> value);
        partial void OnryChanged();

        #endregion

        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "CameraStateFacePoint", "CameraState")]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public CameraState CameraState
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateFacePoint", "CameraState").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateFacePoint", "CameraState").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<CameraState> CameraStateReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateFacePoint", "CameraState");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<CameraState>("Weltetra.TaldeRa.UserActivity.DB.CameraStateFacePoint", "CameraState", value);
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="HwUsage")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    public partial class HwUsage : State
    {
        #region Factory Method
    
        /// <summary>
        /// Create a new HwUsage object.
        /// </summary>
        /// <param name="id">Initial value of the Id property.</param>
        /// <param name="avgCpuUsage">Initial value of the AvgCpuUsage property.</param>
        /// <param name="avgMemUsage">Initial value of the AvgMemUsage property.</param>
        /// <param name="peakCpuUsage">Initial value of the PeakCpuUsage property.</param>
        /// <param name="peakMemUsage">Initial value of the PeakMemUsage property.</param>
        public static HwUsage CreateHwUsage(global::System.Int32 id, global::System.Byte avgCpuUsage, global::System.Byte avgMemUsage, global::System.Byte peakCpuUsage, global::System.Byte peakMemUsage)
        {
            HwUsage hwUsage = new HwUsage();
            hwUsage.Id = id;
            hwUsage.AvgCpuUsage = avgCpuUsage;
            hwUsage.AvgMemUsage = avgMemUsage;
            hwUsage.PeakCpuUsage = peakCpuUsage;
            hwUsage.PeakMemUsage = peakMemUsage;
            return hwUsage;
        }

        #endregion
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte AvgCpuUsage
        {
            get
            {
                return _AvgCpuUsage;
            }
            set
            {
                OnAvgCpuUsageChanging(value);
                ReportPropertyChanging("AvgCpuUsage");
                _AvgCpuUsage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AvgCpuUsage");
                OnAvgCpuUsageChanged();
            }
        }
        private global::System.Byte _AvgCpuUsage;
        partial void OnAvgCpuUsageChanging(global::System.Byte value);
        partial void OnAvgCpuUsageChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte AvgMemUsage
        {
            get
            {
                return _AvgMemUsage;
            }
            set
            {
                OnAvgMemUsageChanging(value);
                ReportPropertyChanging("AvgMemUsage");
                _AvgMemUsage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("AvgMemUsage");
                OnAvgMemUsageChanged();
            }
        }
        private global::System.Byte _AvgMemUsage;
        partial void OnAvgMemUsageChanging(global::System.Byte value);
        partial void OnAvgMemUsageChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte PeakCpuUsage
        {
            get
            {
                return _PeakCpuUsage;
            }
            set
            {
                OnPeakCpuUsageChanging(value);
                ReportPropertyChanging("PeakCpuUsage");
                _PeakCpuUsage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PeakCpuUsage");
                OnPeakCpuUsageChanged();
            }
        }
        private global::System.Byte _PeakCpuUsage;
        partial void OnPeakCpuUsageChanging(global::System.Byte value);
        partial void OnPeakCpuUsageChanged();

        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Byte PeakMemUsage
        {
            get
            {
                return _PeakMemUsage;
            }
            set
            {
                OnPeakMemUsageChanging(value);
                ReportPropertyChanging("PeakMemUsage");
                _PeakMemUsage = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("PeakMemUsage");
                OnPeakMemUsageChanged();
            }
        }
        private global::System.Byte _PeakMemUsage;
        partial void OnPeakMemUsageChanging(global::System.Byte value);
        partial void OnPeakMemUsageChanged();

        #endregion
    }

    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="IdeEvent")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(IdeSlnPrjEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(IdeCheckin))]
    public abstract partial class IdeEvent : Event
    {
        #region Primitive Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmScalarPropertyAttribute(EntityKeyProperty=false, IsNullable=false)]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public global::System.Int32 IdePid
        {
            get
            {
                return _IdePid;
            }
            set
            {
                OnIdePidChanging(value);
                ReportPropertyChanging("IdePid");
                _IdePid = global::System.Data.Objects.DataClasses.StructuralObject.SetValidValue(value);
                ReportPropertyChanged("IdePid");
                OnIdePidChanged();
            }
        }
        private global::System.Int32 _IdePid;
        partial void OnIdePidChanging(global::System.Int32 value);
        partial void OnIdePidChanged();

        #endregion
    }
	
    /// <summary>
    /// No Metadata Documentation available.
    /// </summary>
    [global::System.Data.Objects.DataClasses.EdmEntityTypeAttribute(NamespaceName="Weltetra.TaldeRa.UserActivity.DB", Name="IdeSlnPrjEvent")]
    [global::System.Runtime.Serialization.DataContractAttribute(IsReference=true)]
    [global::System.Serializable()]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(IdeDocumentOperation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(IdeStateChange))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(IdeCodeElementEvent))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(IdeCodeOperation))]
    [global::System.Runtime.Serialization.KnownTypeAttribute(typeof(IdeProjectOperation))]
    public abstract partial class IdeSlnPrjEvent : IdeEvent
    {
        #region Navigation Properties
    
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "IdeSolutionPathIdeSlnPrjEvent", "IdeSolutionPath")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.XmlIgnore()]
        [global::System.Xml.Serialization.SoapIgnore()]
        public IdeSolutionName SolutionName
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IdeSolutionName>("Weltetra.TaldeRa.UserActivity.DB.IdeSolutionPathIdeSlnPrjEvent", "IdeSolutionPath").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IdeSolutionName>("Weltetra.TaldeRa.UserActivity.DB.IdeSolutionPathIdeSlnPrjEvent", "IdeSolutionPath").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<IdeSolutionName> SolutionNameReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IdeSolutionName>("Weltetra.TaldeRa.UserActivity.DB.IdeSolutionPathIdeSlnPrjEvent", "IdeSolutionPath");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IdeSolutionName>("Weltetra.TaldeRa.UserActivity.DB.IdeSolutionPathIdeSlnPrjEvent", "IdeSolutionPath", value);
                }
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Data.Objects.DataClasses.EdmRelationshipNavigationPropertyAttribute("Weltetra.TaldeRa.UserActivity.DB", "IdeProjectNameIdeSlnPrjEvent", "IdeProjectName")]
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.Xml.Serialization.SoapIgnore()]
        [global::System.Xml.Serialization.XmlIgnore()]
        public IdeProjectName ProjectName
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IdeProjectName>("Weltetra.TaldeRa.UserActivity.DB.IdeProjectNameIdeSlnPrjEvent", "IdeProjectName").Value;
            }
            set
            {
                ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IdeProjectName>("Weltetra.TaldeRa.UserActivity.DB.IdeProjectNameIdeSlnPrjEvent", "IdeProjectName").Value = value;
            }
        }
        /// <summary>
        /// No Metadata Documentation available.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        [global::System.ComponentModel.Browsable(false)]
        public global::System.Data.Objects.DataClasses.EntityReference<IdeProjectName> ProjectNameReference
        {
            get
            {
                return ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.GetRelatedReference<IdeProjectName>("Weltetra.TaldeRa.UserActivity.DB.IdeProjectNameIdeSlnPrjEvent", "IdeProjectName");
            }
            set
            {
                if ((value != null))
                {
                    ((global::System.Data.Objects.DataClasses.IEntityWithRelationships)this).RelationshipManager.InitializeRelatedReference<IdeProjectName>("Weltetra.TaldeRa.UserActivity.DB.IdeProjectNameIdeSlnPrjEvent", "IdeProjectName", value);
                }
            }
        }

        #endregion
    }

    #endregion
}
