/*
 * Wraps an Entity Framework ObjectContext for the user-activity model. Each constructor binds to
 * the conceptual container named UserActivityContainer and turns on lazy loading. Each read-only
 * property hands out a query root for one entity set, and each AddTo method queues a new entity
 * for insertion into the matching set. The entity-set name string appears twice per set, once in
 * the property and once in the AddTo method, and both copies must match the model. Typical use is
 * to construct the context, query or add through these members, then call the inherited
 * SaveChanges; state lives in the base context's object state manager and in the cached set
 * fields.
 */
namespace Weltetra.TaldeRa.UserActivity.DB
{
    using System.Data.Objects;
    using System.Data.EntityClient;
    
    public partial class UserActivityContainer : ObjectContext
    {
        #region Constructors
    
        /// <summary>
        /// The "name=" prefix makes the base class look up a connection string entry called
        /// UserActivityContainer in the application configuration, so construction fails if that
        /// entry is absent. The second argument sets the default container, which lets bare set
        /// names such as "Activities" below resolve to UserActivityContainer.Activities without a
        /// prefix.
        /// </summary>
        public UserActivityContainer()
            : base("name=UserActivityContainer", "UserActivityContainer")
        {
            // With lazy loading on, navigation properties on tracked entities, such as
            // Activity.Events or Event.Activity, query the store on first access instead of
            // staying empty. Every constructor sets it, so the behaviour does not depend on which
            // overload built the context. Reading an unloaded navigation property after the
            // context is disposed fails.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Accepts either a full entity connection string (metadata, provider and provider
        /// connection string) or a "name=..." reference to a configuration entry. This is the
        /// overload to use when the configured entry must be overridden, for example to point at
        /// another database.
        /// </summary>
        public UserActivityContainer(string connectionString)
            : base(connectionString, "UserActivityContainer")
        {
            // Repeated in each overload because each constructor chains to a different base
            // constructor and none of them chains to another constructor of this class.
            this.ContextOptions.LazyLoadingEnabled = true;
        }
    
        /// <summary>
        /// Reuses an EntityConnection the caller already built, so one metadata load and store
        /// connection can serve several contexts. The default container name still applies, so the
        /// connection's metadata must define UserActivityContainer.
        /// </summary>
        public UserActivityContainer(EntityConnection connection)
            : base(connection, "UserActivityContainer")
        {
            // Lazy loading is a per-instance option and a caller can still switch it off
            // afterwards, for example before serializing entities so that reading navigation
            // properties does not start queries.
            this.ContextOptions.LazyLoadingEnabled = true;
        }

        #endregion

        #region ObjectSet Properties
    
        /// <summary>
        /// Query root for Activity rows. Every set property follows the same pattern: the first
        /// read calls CreateObjectSet with the entity-set name and caches the result, and later
        /// reads return that same instance for the life of the context. No query runs here;
        /// enumerating the set or applying a LINQ operator to it does that.
        /// </summary>
        public ObjectSet<Activity> Activities
        {
            get
            {
                // The field is null only before the first read and nothing in this class resets
                // it, so the set name is resolved once per context.
                if ((_Activities == null))
                {
                    // The string must equal the entity-set name in the model. The compiler checks
                    // only the type argument, so a misspelt name surfaces here at first access,
                    // not at build time.
                    _Activities = base.CreateObjectSet<Activity>("Activities");
                }
                return _Activities;
            }
        }
        /// <summary>
        /// Starts null; after the first read it holds the single ObjectSet&lt;Activity&gt; that
        /// this context hands out.
        /// </summary>
        private ObjectSet<Activity> _Activities;
    
        /// <summary>
        /// Event is abstract, so this set holds instances of derived types; the Event class lists
        /// IdeEvent, OneNoteEvent, ApplicationFocusLost, WebEvent and LyncStatusChange as known
        /// types. Queries return the concrete subtype of each row, and
        /// Events.OfType&lt;WebEvent&gt;() narrows a query to one kind.
        /// </summary>
        public ObjectSet<Event> Events
        {
            get
            {
                if ((_Events == null))
                {
                    _Events = base.CreateObjectSet<Event>("Events");
                }
                return _Events;
            }
        }
        private ObjectSet<Event> _Events;
    
        public ObjectSet<WebNavigationType> WebNavigationTypes
        {
            get
            {
                if ((_WebNavigationTypes == null))
                {
                    _WebNavigationTypes = base.CreateObjectSet<WebNavigationType>("WebNavigationTypes");
                }
                return _WebNavigationTypes;
            }
        }
        private ObjectSet<WebNavigationType> _WebNavigationTypes;
    
        /// <summary>
        /// Activity exposes a collection of State through the ActivityState relationship. Within
        /// one context, the States reached from an Activity are the same tracked objects that this
        /// set returns for the same keys.
        /// </summary>
        public ObjectSet<State> States
        {
            get
            {
                if ((_States == null))
                {
                    _States = base.CreateObjectSet<State>("States");
                }
                return _States;
            }
        }
        private ObjectSet<State> _States;
    
        /// <summary>
        /// Workstation and, below, User are the targets of Activity's single-valued Workstation and
        /// User references. With lazy loading on, reading activity.Workstation loads the row from
        /// this set's table when it is not already tracked.
        /// </summary>
        public ObjectSet<Workstation> Workstations
        {
            get
            {
                if ((_Workstations == null))
                {
                    _Workstations = base.CreateObjectSet<Workstation>("Workstations");
                }
                return _Workstations;
            }
        }
        private ObjectSet<Workstation> _Workstations;
    
        public ObjectSet<User> Users
        {
            get
            {
                if ((_Users == null))
                {
                    _Users = base.CreateObjectSet<User>("Users");
                }
                return _Users;
            }
        }
        private ObjectSet<User> _Users;
    
        public ObjectSet<ApplicationState> ApplicationStates
        {
            get
            {
                if ((_ApplicationStates == null))
                {
                    _ApplicationStates = base.CreateObjectSet<ApplicationState>("ApplicationStates");
                }
                return _ApplicationStates;
            }
        }
        private ObjectSet<ApplicationState> _ApplicationStates;
    
        public ObjectSet<WindowStateType> WindowStateTypes
        {
            get
            {
                if ((_WindowStateTypes == null))
                {
                    _WindowStateTypes = base.CreateObjectSet<WindowStateType>("WindowStateTypes");
                }
                return _WindowStateTypes;
            }
        }
        private ObjectSet<WindowStateType> _WindowStateTypes;
    
        public ObjectSet<ApplicationRun> ApplicationRuns
        {
            get
            {
                if ((_ApplicationRuns == null))
                {
                    _ApplicationRuns = base.CreateObjectSet<ApplicationRun>("ApplicationRuns");
                }
                return _ApplicationRuns;
            }
        }
        private ObjectSet<ApplicationRun> _ApplicationRuns;
    
        public ObjectSet<ApplicationName> ApplicationNames
        {
            get
            {
                if ((_ApplicationNames == null))
                {
                    _ApplicationNames = base.CreateObjectSet<ApplicationName>("ApplicationNames");
                }
                return _ApplicationNames;
            }
        }
        private ObjectSet<ApplicationName> _ApplicationNames;
    
        public ObjectSet<WebUrl> WebUrls
        {
            get
            {
                if ((_WebUrls == null))
                {
                    _WebUrls = base.CreateObjectSet<WebUrl>("WebUrls");
                }
                return _WebUrls;
            }
        }
        private ObjectSet<WebUrl> _WebUrls;
    
        public ObjectSet<LyncStatusType> LyncStatusTypes
        {
            get
            {
                if ((_LyncStatusTypes == null))
                {
                    _LyncStatusTypes = base.CreateObjectSet<LyncStatusType>("LyncStatusTypes");
                }
                return _LyncStatusTypes;
            }
        }
        private ObjectSet<LyncStatusType> _LyncStatusTypes;
    
        public ObjectSet<IdeSolutionName> IdeSolutionNames
        {
            get
            {
                if ((_IdeSolutionNames == null))
                {
                    _IdeSolutionNames = base.CreateObjectSet<IdeSolutionName>("IdeSolutionNames");
                }
                return _IdeSolutionNames;
            }
        }
        private ObjectSet<IdeSolutionName> _IdeSolutionNames;
    
        public ObjectSet<IdeProjectName> IdeProjectNames
        {
            get
            {
                if ((_IdeProjectNames == null))
                {
                    _IdeProjectNames = base.CreateObjectSet<IdeProjectName>("IdeProjectNames");
                }
                return _IdeProjectNames;
            }
        }
        private ObjectSet<IdeProjectName> _IdeProjectNames;
    
        public ObjectSet<IdeStateType> IdeStateTypes
        {
            get
            {
                if ((_IdeStateTypes == null))
                {
                    _IdeStateTypes = base.CreateObjectSet<IdeStateType>("IdeStateTypes");
                }
                return _IdeStateTypes;
            }
        }
        private ObjectSet<IdeStateType> _IdeStateTypes;
    
        public ObjectSet<IdeDocumentName> IdeDocumentNames
        {
            get
            {
                if ((_IdeDocumentNames == null))
                {
                    _IdeDocumentNames = base.CreateObjectSet<IdeDocumentName>("IdeDocumentNames");
                }
                return _IdeDocumentNames;
            }
        }
        private ObjectSet<IdeDocumentName> _IdeDocumentNames;
    
        public ObjectSet<IdeDocumentOperationType> IdeDocumentOperationTypes
        {
            get
            {
                if ((_IdeDocumentOperationTypes == null))
                {
                    _IdeDocumentOperationTypes = base.CreateObjectSet<IdeDocumentOperationType>("IdeDocumentOperationTypes");
                }
                return _IdeDocumentOperationTypes;
            }
        }
        private ObjectSet<IdeDocumentOperationType> _IdeDocumentOperationTypes;
    
        public ObjectSet<IdeProjectOperationType> IdeProjectOperationTypes
        {
            get
            {
                if ((_IdeProjectOperationTypes == null))
                {
                    _IdeProjectOperationTypes = base.CreateObjectSet<IdeProjectOperationType>("IdeProjectOperationTypes");
                }
                return _IdeProjectOperationTypes;
            }
        }
        private ObjectSet<IdeProjectOperationType> _IdeProjectOperationTypes;
    
        public ObjectSet<IdeCodeElementType> IdeCodeElementTypes
        {
            get
            {
                if ((_IdeCodeElementTypes == null))
                {
                    _IdeCodeElementTypes = base.CreateObjectSet<IdeCodeElementType>("IdeCodeElementTypes");
                }
                return _IdeCodeElementTypes;
            }
        }
        private ObjectSet<IdeCodeElementType> _IdeCodeElementTypes;
    
        public ObjectSet<IdeCodeElementFullName> IdeCodeElementFullNames
        {
            get
            {
                if ((_IdeCodeElementFullNames == null))
                {
                    _IdeCodeElementFullNames = base.CreateObjectSet<IdeCodeElementFullName>("IdeCodeElementFullNames");
                }
                return _IdeCodeElementFullNames;
            }
        }
        private ObjectSet<IdeCodeElementFullName> _IdeCodeElementFullNames;
    
        public ObjectSet<IdeCodeElementEventType> IdeCodeElementEventTypes
        {
            get
            {
                if ((_IdeCodeElementEventTypes == null))
                {
                    _IdeCodeElementEventTypes = base.CreateObjectSet<IdeCodeElementEventType>("IdeCodeElementEventTypes");
                }
                return _IdeCodeElementEventTypes;
            }
        }
        private ObjectSet<IdeCodeElementEventType> _IdeCodeElementEventTypes;
    
        public ObjectSet<RcsServer> RcsServers
        {
            get
            {
                if ((_RcsServers == null))
                {
                    _RcsServers = base.CreateObjectSet<RcsServer>("RcsServers");
                }
                return _RcsServers;
            }
        }
        private ObjectSet<RcsServer> _RcsServers;
    
        public ObjectSet<WebTabOperationType> WebTabOperationTypes
        {
            get
            {
                if ((_WebTabOperationTypes == null))
                {
                    _WebTabOperationTypes = base.CreateObjectSet<WebTabOperationType>("WebTabOperationTypes");
                }
                return _WebTabOperationTypes;
            }
        }
        private ObjectSet<WebTabOperationType> _WebTabOperationTypes;
    
        public ObjectSet<OneNoteViewType> OneNoteViewTypes
        {
            get
            {
                if ((_OneNoteViewTypes == null))
                {
                    _OneNoteViewTypes = base.CreateObjectSet<OneNoteViewType>("OneNoteViewTypes");
                }
                return _OneNoteViewTypes;
            }
        }
        private ObjectSet<OneNoteViewType> _OneNoteViewTypes;
    
        public ObjectSet<OneNotePage> OneNotePages
        {
            get
            {
                if ((_OneNotePages == null))
                {
                    _OneNotePages = base.CreateObjectSet<OneNotePage>("OneNotePages");
                }
                return _OneNotePages;
            }
        }
        private ObjectSet<OneNotePage> _OneNotePages;
    
        public ObjectSet<OneNoteSection> OneNoteSections
        {
            get
            {
                if ((_OneNoteSections == null))
                {
                    _OneNoteSections = base.CreateObjectSet<OneNoteSection>("OneNoteSections");
                }
                return _OneNoteSections;
            }
        }
        private ObjectSet<OneNoteSection> _OneNoteSections;
    
        public ObjectSet<OneNoteSectionGroup> OneNoteSectionGroups
        {
            get
            {
                if ((_OneNoteSectionGroups == null))
                {
                    _OneNoteSectionGroups = base.CreateObjectSet<OneNoteSectionGroup>("OneNoteSectionGroups");
                }
                return _OneNoteSectionGroups;
            }
        }
        private ObjectSet<OneNoteSectionGroup> _OneNoteSectionGroups;
    
        public ObjectSet<OneNoteNotebook> OneNoteNotebooks
        {
            get
            {
                if ((_OneNoteNotebooks == null))
                {
                    _OneNoteNotebooks = base.CreateObjectSet<OneNoteNotebook>("OneNoteNotebooks");
                }
                return _OneNoteNotebooks;
            }
        }
        private ObjectSet<OneNoteNotebook> _OneNoteNotebooks;
    
        public ObjectSet<IdeCodeOperationType> IdeCodeOperationTypes
        {
            get
            {
                if ((_IdeCodeOperationTypes == null))
                {
                    _IdeCodeOperationTypes = base.CreateObjectSet<IdeCodeOperationType>("IdeCodeOperationTypes");
                }
                return _IdeCodeOperationTypes;
            }
        }
        private ObjectSet<IdeCodeOperationType> _IdeCodeOperationTypes;
    
        public ObjectSet<FacePoint> FacePoints
        {
            get
            {
                if ((_FacePoints == null))
                {
                    _FacePoints = base.CreateObjectSet<FacePoint>("FacePoints");
                }
                return _FacePoints;
            }
        }
        private ObjectSet<FacePoint> _FacePoints;
    
        public ObjectSet<CameraState> CameraStates
        {
            get
            {
                if ((_CameraStates == null))
                {
                    _CameraStates = base.CreateObjectSet<CameraState>("CameraStates");
                }
                return _CameraStates;
            }
        }
        private ObjectSet<CameraState> _CameraStates;
    
        /// <summary>
        /// The property shares its name with the Emotions entity type. C# binds the name to the
        /// type in ObjectSet&lt;Emotions&gt; and in the CreateObjectSet type argument, and to this
        /// property where an expression is expected, so renaming either one needs care.
        /// </summary>
        public ObjectSet<Emotions> Emotions
        {
            get
            {
                if ((_Emotions == null))
                {
                    _Emotions = base.CreateObjectSet<Emotions>("Emotions");
                }
                return _Emotions;
            }
        }
        private ObjectSet<Emotions> _Emotions;
    
        public ObjectSet<RecognitionMethod> RecognitionMethods
        {
            get
            {
                if ((_RecognitionMethods == null))
                {
                    _RecognitionMethods = base.CreateObjectSet<RecognitionMethod>("RecognitionMethods");
                }
                return _RecognitionMethods;
            }
        }
        private ObjectSet<RecognitionMethod> _RecognitionMethods;
    
        public ObjectSet<NeutralEmotionalState> NeutralEmotionalStates
        {
            get
            {
                if ((_NeutralEmotionalStates == null))
                {
                    _NeutralEmotionalStates = base.CreateObjectSet<NeutralEmotionalState>("NeutralEmotionalStates");
                }
                return _NeutralEmotionalStates;
            }
        }
        private ObjectSet<NeutralEmotionalState> _NeutralEmotionalStates;
    
        /// <summary>
        /// Same name overlap between property and entity type as with Emotions.
        /// </summary>
        public ObjectSet<CombinedEmotions> CombinedEmotions
        {
            get
            {
                if ((_CombinedEmotions == null))
                {
                    _CombinedEmotions = base.CreateObjectSet<CombinedEmotions>("CombinedEmotions");
                }
                return _CombinedEmotions;
            }
        }
        private ObjectSet<CombinedEmotions> _CombinedEmotions;
    
        /// <summary>
        /// Here the entity-set name is the singular type name, unlike the plural names of most
        /// other sets. Callers and the string passed to CreateObjectSet must use StarterAppStatus
        /// exactly.
        /// </summary>
        public ObjectSet<StarterAppStatus> StarterAppStatus
        {
            get
            {
                if ((_StarterAppStatus == null))
                {
                    _StarterAppStatus = base.CreateObjectSet<StarterAppStatus>("StarterAppStatus");
                }
                return _StarterAppStatus;
            }
        }
        private ObjectSet<StarterAppStatus> _StarterAppStatus;
    
        /// <summary>
        /// Its name also equals its type name, so both this getter and AddToEmotionSequence pass
        /// "EmotionSequence" rather than a plural.
        /// </summary>
        public ObjectSet<EmotionSequence> EmotionSequence
        {
            get
            {
                if ((_EmotionSequence == null))
                {
                    _EmotionSequence = base.CreateObjectSet<EmotionSequence>("EmotionSequence");
                }
                return _EmotionSequence;
            }
        }
        private ObjectSet<EmotionSequence> _EmotionSequence;

        #endregion

        #region AddTo Methods
    
        /// <summary>
        /// Each AddTo method calls AddObject with the same set name as its property. That puts the
        /// entity into the Added state, along with any untracked entities reachable through its
        /// navigation properties, and nothing reaches the store until SaveChanges. Passing null, or
        /// an entity already attached to another context, fails. For example, an Activity built
        /// with CreateActivity whose Workstation is set to a new Workstation is inserted together
        /// with that Workstation on save.
        /// </summary>
        public void AddToActivities(Activity activity)
        {
            // Same effect as Activities.AddObject(activity); both paths go through the one state
            // manager, so the entity is tracked once whichever is used.
            base.AddObject("Activities", activity);
        }
    
        /// <summary>
        /// The @ prefix lets the C# keyword event serve as a parameter name. Because Event is
        /// abstract, any non-null argument is an instance of a derived type, and the store row it
        /// becomes follows that type's mapping.
        /// </summary>
        public void AddToEvents(Event @event)
        {
            base.AddObject("Events", @event);
        }
    
        public void AddToWebNavigationTypes(WebNavigationType webNavigationType)
        {
            base.AddObject("WebNavigationTypes", webNavigationType);
        }
    
        public void AddToStates(State state)
        {
            base.AddObject("States", state);
        }
    
        /// <summary>
        /// Adding a Workstation here does not link it to any activity by itself; the link is made
        /// when an Activity's Workstation reference is set to it.
        /// </summary>
        public void AddToWorkstations(Workstation workstation)
        {
            base.AddObject("Workstations", workstation);
        }
    
        public void AddToUsers(User user)
        {
            base.AddObject("Users", user);
        }
    
        public void AddToApplicationStates(ApplicationState applicationState)
        {
            base.AddObject("ApplicationStates", applicationState);
        }
    
        public void AddToWindowStateTypes(WindowStateType windowStateType)
        {
            base.AddObject("WindowStateTypes", windowStateType);
        }
    
        public void AddToApplicationRuns(ApplicationRun applicationRun)
        {
            base.AddObject("ApplicationRuns", applicationRun);
        }
    
        public void AddToApplicationNames(ApplicationName applicationName)
        {
            base.AddObject("ApplicationNames", applicationName);
        }

        public void AddToWebUrls(WebUrl webUrl)
        {
            base.AddObject("WebUrls", webUrl);
        }
    
        public void AddToLyncStatusTypes(LyncStatusType lyncStatusType)
        {
            base.AddObject("LyncStatusTypes", lyncStatusType);
        }
    
        public void AddToIdeSolutionNames(IdeSolutionName ideSolutionName)
        {
            base.AddObject("IdeSolutionNames", ideSolutionName);
        }
    
        public void AddToIdeProjectNames(IdeProjectName ideProjectName)
        {
            base.AddObject("IdeProjectNames", ideProjectName);
        }
    
        public void AddToIdeStateTypes(IdeStateType ideStateType)
        {
            base.AddObject("IdeStateTypes", ideStateType);
        }
    
        public void AddToIdeDocumentNames(IdeDocumentName ideDocumentName)
        {
            base.AddObject("IdeDocumentNames", ideDocumentName);
        }
    
        public void AddToIdeDocumentOperationTypes(IdeDocumentOperationType ideDocumentOperationType)
        {
            base.AddObject("IdeDocumentOperationTypes", ideDocumentOperationType);
        }
    
        public void AddToIdeProjectOperationTypes(IdeProjectOperationType ideProjectOperationType)
        {
            base.AddObject("IdeProjectOperationTypes", ideProjectOperationType);
        }
    
        public void AddToIdeCodeElementTypes(IdeCodeElementType ideCodeElementType)
        {
            base.AddObject("IdeCodeElementTypes", ideCodeElementType);
        }
    
        public void AddToIdeCodeElementFullNames(IdeCodeElementFullName ideCodeElementFullName)
        {
            base.AddObject("IdeCodeElementFullNames", ideCodeElementFullName);
        }
    
        public void AddToIdeCodeElementEventTypes(IdeCodeElementEventType ideCodeElementEventType)
        {
            base.AddObject("IdeCodeElementEventTypes", ideCodeElementEventType);
        }
    
        public void AddToRcsServers(RcsServer rcsServer)
        {
            base.AddObject("RcsServers", rcsServer);
        }

        public void AddToWebTabOperationTypes(WebTabOperationType webTabOperationType)
        {
            base.AddObject("WebTabOperationTypes", webTabOperationType);
        }
    
        public void AddToOneNoteViewTypes(OneNoteViewType oneNoteViewType)
        {
            base.AddObject("OneNoteViewTypes", oneNoteViewType);
        }
    
        public void AddToOneNotePages(OneNotePage oneNotePage)
        {
            base.AddObject("OneNotePages", oneNotePage);
        }
    
        public void AddToOneNoteSections(OneNoteSection oneNoteSection)
        {
            base.AddObject("OneNoteSections", oneNoteSection);
        }
    
        public void AddToOneNoteSectionGroups(OneNoteSectionGroup oneNoteSectionGroup)
        {
            base.AddObject("OneNoteSectionGroups", oneNoteSectionGroup);
        }
    
        public void AddToOneNoteNotebooks(OneNoteNotebook oneNoteNotebook)
        {
            base.AddObject("OneNoteNotebooks", oneNoteNotebook);
        }
    
        public void AddToIdeCodeOperationTypes(IdeCodeOperationType ideCodeOperationType)
        {
            base.AddObject("IdeCodeOperationTypes", ideCodeOperationType);
        }
    
        public void AddToFacePoints(FacePoint facePoint)
        {
            base.AddObject("FacePoints", facePoint);
        }
    
        public void AddToCameraStates(CameraState cameraState)
        {
            base.AddObject("CameraStates", cameraState);
        }
    
        /// <summary>
        /// Inside this method, the lower-case emotions refers to the argument, not to the Emotions
        /// property, because the two names differ only by case.
        /// </summary>
        public void AddToEmotions(Emotions emotions)
        {
            base.AddObject("Emotions", emotions);
        }
    
        public void AddToRecognitionMethods(RecognitionMethod recognitionMethod)
        {
            base.AddObject("RecognitionMethods", recognitionMethod);
        }

        public void AddToNeutralEmotionalStates(NeutralEmotionalState neutralEmotionalState)
        {
            base.AddObject("NeutralEmotionalStates", neutralEmotionalState);
        }

        public void AddToCombinedEmotions(CombinedEmotions combinedEmotions)
        {
            // Here CombinedEmotions as the parameter type means the entity type, while
            // CombinedEmotions in an expression elsewhere in the class means the property.
            base.AddObject("CombinedEmotions", combinedEmotions);
        }

        public void AddToStarterAppStatus(StarterAppStatus starterAppStatus)
        {
            base.AddObject("StarterAppStatus", starterAppStatus);
        }

        /// <summary>
        /// Like the other AddTo methods it returns nothing, so callers keep their own reference to
        /// the object they added in order to read it after SaveChanges.
        /// </summary>
        public void AddToEmotionSequence(EmotionSequence emotionSequence)
        {
            // "EmotionSequence" must match the string in the getter above. If one is changed
            // without the other, adds and queries target different sets, or one of them fails.
            base.AddObject("EmotionSequence", emotionSequence);
        }

        #endregion
    }
}
