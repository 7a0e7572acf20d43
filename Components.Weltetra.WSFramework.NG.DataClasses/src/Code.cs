/*
 * Defines data entities whose values track whether they were ever provided, not just whether they
 * hold null. Each value has a private backing field, a public Specified flag that the setter turns
 * on, an Empty flag, and a getter that throws InvalidOperationException if the value is read while
 * its flag is off. TlProcCallSST derives from BaseDataEntity and also takes part in persistence:
 * Persist first calls the base implementation, then picks insert, update or delete on the data
 * context according to UpdateMode. Its Select path always ends in an exception. The remaining
 * classes derive from CommonEntity and only carry values: a token, three input envelopes of
 * growing size, and an output envelope with call and record-count data.
 */
namespace Components.Weltetra.WSFramework.NG.DataClasses
{
    using System;
    using System.Collections.Generic;

    using Components.Weltetra.WSFramework.NG.DataInterfaces.SST;

    using global::Weltetra.Component.Interfaces;
    using global::Weltetra.WSFramework.Entity;
    using global::Weltetra.WSFramework.Interface;
    using global::Weltetra.WSFramework.Interface.Entity;

    using ComponentAttribute = global::Weltetra.Component.Interfaces.ComponentAttribute;
    using PrimaryBusinessInterfaceAttribute = global::Weltetra.WSFramework.Attributes.PrimaryBusinessInterfaceAttribute;

    /// <summary>
    /// SST Service<br />
    /// TlProcCall<br />
    /// Table=&quot;TL_PROC_CALLS&quot;<br />
    /// Schema=&quot;SST_OWN&quot;
    /// </summary>
    [PrimaryBusinessInterface(typeof(ITlProcCall))]
    [Component]
    public class TlProcCallSST : global::Weltetra.WSFramework.Entity.BaseDataEntity, ITlProcCall
    {
        /// <summary>
        /// Backing fields are meaningful only while the matching Specified flag is true. Clearing a
        /// flag does not reset its field, so setting the flag back to true brings the earlier value
        /// back.
        /// </summary>
        private long? _NjProccallId;
        private DateTime? _Twrite;
        private string _SvOrigLogin;
        private string _SvSchema;
        private string _SvProcname;
        private string _SvFlags;
        private string _UvCommand;
        private string _SvTicketRandomPart;
        private string _UvTidOperName;
        private string _SvTidPrincipalSid;
        private string _UvTidPrincipalName;
        private int? _NlTidPrincipalId;
        private Guid? _UuModuleId;
        private string _UvExternalPrincipal;
        #region Context specific methods

        /// <summary>
        /// Returns the version prefix of the entity
        /// </summary>
        /// <returns>entity name</returns>
        public override string GetVersionPrefix()
        {
            // The prefix is a fixed literal, so renaming the class does not change the value this
            // override returns.
            return "TlProcCallSST";
        }
        #endregion //Context specific methods
        #region Elements TlProcCall
        /// <summary>
        /// The setter below turns this flag on even when null is assigned. Because the flag has a
        /// public setter, a caller can turn it off again, and reading NjProccallId after that
        /// throws.
        /// </summary>
        public bool  NjProccallIdSpecified { get; set; }
        /// <summary>
        /// Empty checks the flag before it touches the getter, so it never throws. Traced: never
        /// assigned gives Specified false and Empty true; assigned null gives Specified true and
        /// Empty true; assigned 5 gives Specified true and Empty false.
        /// </summary>
        public bool  NjProccallIdEmpty { get { return NjProccallIdSpecified?!NjProccallId.HasValue:true; } }
        public long?  NjProccallId 
        {
            // The getter throws instead of returning null. This keeps "not provided" apart from
            // "provided as null", and any caller that may read an unset value must test
            // NjProccallIdSpecified or NjProccallIdEmpty first.
            get {return NjProccallIdSpecified? _NjProccallId:throw new InvalidOperationException("Property NjProccallId not specified");}
            // Assigning null still counts as specifying the value. Afterwards the getter returns
            // null instead of throwing, and Empty reports true.
            set {_NjProccallId = value; NjProccallIdSpecified = true;}
        }
        public bool  TwriteSpecified { get; set; }
        public bool  TwriteEmpty { get { return TwriteSpecified?!Twrite.HasValue:true; } }
        public DateTime?  Twrite 
        {
            get {return TwriteSpecified? _Twrite:throw new InvalidOperationException("Property Twrite not specified");}
            set {_Twrite = value; TwriteSpecified = true;}
        }
        public bool  SvOrigLoginSpecified { get; set; }
        /// <summary>
        /// Reference-type variants of Empty compare with null instead of using HasValue, but they
        /// follow the same rule: unset or null both count as empty.
        /// </summary>
        public bool  SvOrigLoginEmpty { get { return SvOrigLoginSpecified?SvOrigLogin == null:true; } }
        public string  SvOrigLogin 
        {
            get {return SvOrigLoginSpecified? _SvOrigLogin:throw new InvalidOperationException("Property SvOrigLogin not specified");}
            set {_SvOrigLogin = value; SvOrigLoginSpecified = true;}
        }
        public bool  SvSchemaSpecified { get; set; }
        public bool  SvSchemaEmpty { get { return SvSchemaSpecified?SvSchema == null:true; } }
        public string  SvSchema 
        {
            get {return SvSchemaSpecified? _SvSchema:throw new InvalidOperationException("Property SvSchema not specified");}
            set {_SvSchema = value; SvSchemaSpecified = true;}
        }
        public bool  SvProcnameSpecified { get; set; }
        public bool  SvProcnameEmpty { get { return SvProcnameSpecified?SvProcname == null:true; } }
        public string  SvProcname 
        {
            get {return SvProcnameSpecified? _SvProcname:throw new InvalidOperationException("Property SvProcname not specified");}
            set {_SvProcname = value; SvProcnameSpecified = true;}
        }
        public bool  SvFlagsSpecified { get; set; }
        public bool  SvFlagsEmpty { get { return SvFlagsSpecified?SvFlags == null:true; } }
        public string  SvFlags 
        {
            get {return SvFlagsSpecified? _SvFlags:throw new InvalidOperationException("Property SvFlags not specified");}
            set {_SvFlags = value; SvFlagsSpecified = true;}
        }
        public bool  UvCommandSpecified { get; set; }
        public bool  UvCommandEmpty { get { return UvCommandSpecified?UvCommand == null:true; } }
        public string  UvCommand 
        {
            get {return UvCommandSpecified? _UvCommand:throw new InvalidOperationException("Property UvCommand not specified");}
            set {_UvCommand = value; UvCommandSpecified = true;}
        }
        public bool  SvTicketRandomPartSpecified { get; set; }
        public bool  SvTicketRandomPartEmpty { get { return SvTicketRandomPartSpecified?SvTicketRandomPart == null:true; } }
        public string  SvTicketRandomPart 
        {
            get {return SvTicketRandomPartSpecified? _SvTicketRandomPart:throw new InvalidOperationException("Property SvTicketRandomPart not specified");}
            set {_SvTicketRandomPart = value; SvTicketRandomPartSpecified = true;}
        }
        public bool  UvTidOperNameSpecified { get; set; }
        public bool  UvTidOperNameEmpty { get { return UvTidOperNameSpecified?UvTidOperName == null:true; } }
        public string  UvTidOperName 
        {
            get {return UvTidOperNameSpecified? _UvTidOperName:throw new InvalidOperationException("Property UvTidOperName not specified");}
            set {_UvTidOperName = value; UvTidOperNameSpecified = true;}
        }
        public bool  SvTidPrincipalSidSpecified { get; set; }
        public bool  SvTidPrincipalSidEmpty { get { return SvTidPrincipalSidSpecified?SvTidPrincipalSid == null:true; } }
        public string  SvTidPrincipalSid 
        {
            get {return SvTidPrincipalSidSpecified? _SvTidPrincipalSid:throw new InvalidOperationException("Property SvTidPrincipalSid not specified");}
            set {_SvTidPrincipalSid = value; SvTidPrincipalSidSpecified = true;}
        }
        public bool  UvTidPrincipalNameSpecified { get; set; }
        public bool  UvTidPrincipalNameEmpty { get { return UvTidPrincipalNameSpecified?UvTidPrincipalName == null:true; } }
        public string  UvTidPrincipalName 
        {
            get {return UvTidPrincipalNameSpecified? _UvTidPrincipalName:throw new InvalidOperationException("Property UvTidPrincipalName not specified");}
            set {_UvTidPrincipalName = value; UvTidPrincipalNameSpecified = true;}
        }
        public bool  NlTidPrincipalIdSpecified { get; set; }
        public bool  NlTidPrincipalIdEmpty { get { return NlTidPrincipalIdSpecified?!NlTidPrincipalId.HasValue:true; } }
        public int?  NlTidPrincipalId 
        {
            get {return NlTidPrincipalIdSpecified? _NlTidPrincipalId:throw new InvalidOperationException("Property NlTidPrincipalId not specified");}
            set {_NlTidPrincipalId = value; NlTidPrincipalIdSpecified = true;}
        }
        public bool  UuModuleIdSpecified { get; set; }
        public bool  UuModuleIdEmpty { get { return UuModuleIdSpecified?!UuModuleId.HasValue:true; } }
        public Guid?  UuModuleId 
        {
            // UuModuleId follows the same rule as the other nullable values: Guid.Empty is a real
            // value here, so Empty is false for it, and only null or an unset flag makes
            // UuModuleIdEmpty true.
            get {return UuModuleIdSpecified? _UuModuleId:throw new InvalidOperationException("Property UuModuleId not specified");}
            set {_UuModuleId = value; UuModuleIdSpecified = true;}
        }
        public bool  UvExternalPrincipalSpecified { get; set; }
        public bool  UvExternalPrincipalEmpty { get { return UvExternalPrincipalSpecified?UvExternalPrincipal == null:true; } }
        public string  UvExternalPrincipal 
        {
            get {return UvExternalPrincipalSpecified? _UvExternalPrincipal:throw new InvalidOperationException("Property UvExternalPrincipal not specified");}
            set {_UvExternalPrincipal = value; UvExternalPrincipalSpecified = true;}
        }
        #endregion //Elements TlProcCall
        /// <summary>
        /// Casts the base class's _instanceOld to this type. A null field gives null, and an object
        /// of any other type throws InvalidCastException at this cast.
        /// </summary>
        public TlProcCallSST  GetInstanceOld()
        {
            return (TlProcCallSST) _instanceOld;
        }
        /// <summary>
        /// database specific function for Persist operation
        /// </summary>
        public override void Persist()
        {
            // The base Persist runs before the data context is fetched and the row operation is
            // chosen, so whatever the base does always comes first.
            base.Persist();
            // The data context comes from the transaction context here, whereas SelectInternal
            // calls GetDataContext directly.
            WeltetraWSFrameworkNGDataContext dc = GetTransactionContext().GetDataContext<WeltetraWSFrameworkNGDataContext>();
            // Only New, Update and Delete reach the database. Any other UpdateMode value leaves
            // the switch without a call, and Persist returns after the base work alone.
            switch (UpdateMode) 
            {
            case UpdateModeEnum.New:
                // Insert, update and delete each receive this whole entity. The Specified flags
                // are part of the object they get, alongside the field values.
                dc.InsertTlProcCallSST(this);
                break;
            case UpdateModeEnum.Update:
                dc.UpdateTlProcCallSST(this);
                break;
            case UpdateModeEnum.Delete:
                dc.DeleteTlProcCallSST(this);
                break;
            }
        }
        /// <summary>
        /// database specific function for Select operation
        /// </summary>
        public override IList<TResult> Select<TResult>(TResult pattern)
        {
            // The pattern is cast with as, so a pattern of another type reaches SelectInternal as
            // null. Since SelectInternal always throws, this method never returns a list.
            return SelectInternal(pattern as TlProcCallSST) as IList<TResult>;
        }
        /// <summary>
        /// database specific function for Select operation
        /// </summary>
        public IList<TlProcCallSST> SelectInternal(TlProcCallSST pattern)
        {
            WeltetraWSFrameworkNGDataContext dc;
            dc = GetDataContext<WeltetraWSFrameworkNGDataContext>();
            // Select is refused for this entity in every case. The message names the current
            // SCUDOperation value, so the log shows which operation was attempted.
            throw new InvalidOperationException("Operation " +  SCUDOperation + " is forbidden on TlProcCallSST");
        }
    }
    /// <summary>
    /// Security token<br />
    /// Token<br />
    /// Id=&quot;SST.Token&quot;
    /// </summary>
    [Component]
    public class TokenSST : global::Weltetra.WSFramework.Entity.CommonEntity, IToken
    {
        /// <summary>
        /// The token holds a single value, Id, under the same rules as the other entities: reading
        /// Id before it is assigned throws.
        /// </summary>
        private string _Id;

        #region Elements Token
        /// <summary>
        /// Setting IdSpecified to true without assigning Id makes the getter return the field's
        /// current value, which is null unless Id was assigned before.
        /// </summary>
        public bool  IdSpecified { get; set; }
        /// <summary>
        /// IdEmpty is true for a token that was never given an Id and for one whose Id was set to
        /// null, so it cannot tell those two cases apart; IdSpecified can.
        /// </summary>
        public bool  IdEmpty { get { return IdSpecified?Id == null:true; } }
        public string  Id 
        {
            get {return IdSpecified? _Id:throw new InvalidOperationException("Property Id not specified");}
            set {_Id = value; IdSpecified = true;}
        }
        #endregion //Elements Token
    }
    /// <summary>
    /// TranscationalEnvelope Schema<br />
    /// TransEnvFindIn<br />
    /// Id=&quot;SST.TransEnvFindIn&quot;
    /// </summary>
    [Component]
    public class TransEnvFindInSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITransEnvFindIn
    {
        /// <summary>
        /// Field set for the find input envelope. The first four values repeat TransEnvTimeInSST,
        /// whose first two repeat TransEnvInSST, but each class declares its own copies instead of
        /// inheriting them.
        /// </summary>
        private string _ClientCallId;
        private DateTime? _ClientTransactionDate;
        private DateTime? _BusinessTime;
        private DateTime? _SystemTime;
        private int? _PageSize;
        private int? _RecordNumberFrom;

        #region Elements TransEnvFindIn
        public bool  ClientCallIdSpecified { get; set; }
        public bool  ClientCallIdEmpty { get { return ClientCallIdSpecified?ClientCallId == null:true; } }
        public string  ClientCallId 
        {
            get {return ClientCallIdSpecified? _ClientCallId:throw new InvalidOperationException("Property ClientCallId not specified");}
            set {_ClientCallId = value; ClientCallIdSpecified = true;}
        }
        /// <summary>
        /// DateTime values are stored exactly as assigned, and the class does not convert them
        /// between time zones.
        /// </summary>
        public bool  ClientTransactionDateSpecified { get; set; }
        public bool  ClientTransactionDateEmpty { get { return ClientTransactionDateSpecified?!ClientTransactionDate.HasValue:true; } }
        public DateTime?  ClientTransactionDate 
        {
            get {return ClientTransactionDateSpecified? _ClientTransactionDate:throw new InvalidOperationException("Property ClientTransactionDate not specified");}
            set {_ClientTransactionDate = value; ClientTransactionDateSpecified = true;}
        }
        public bool  BusinessTimeSpecified { get; set; }
        public bool  BusinessTimeEmpty { get { return BusinessTimeSpecified?!BusinessTime.HasValue:true; } }
        public DateTime?  BusinessTime 
        {
            get {return BusinessTimeSpecified? _BusinessTime:throw new InvalidOperationException("Property BusinessTime not specified");}
            set {_BusinessTime = value; BusinessTimeSpecified = true;}
        }
        public bool  SystemTimeSpecified { get; set; }
        public bool  SystemTimeEmpty { get { return SystemTimeSpecified?!SystemTime.HasValue:true; } }
        public DateTime?  SystemTime 
        {
            get {return SystemTimeSpecified? _SystemTime:throw new InvalidOperationException("Property SystemTime not specified");}
            set {_SystemTime = value; SystemTimeSpecified = true;}
        }
        /// <summary>
        /// PageSize is unchecked: zero, negative or null values are all stored. PageSizeEmpty is
        /// true both when the value is unset and when it is null, so it is the non-throwing test
        /// before reading PageSize.
        /// </summary>
        public bool  PageSizeSpecified { get; set; }
        public bool  PageSizeEmpty { get { return PageSizeSpecified?!PageSize.HasValue:true; } }
        public int?  PageSize 
        {
            get {return PageSizeSpecified? _PageSize:throw new InvalidOperationException("Property PageSize not specified");}
            set {_PageSize = value; PageSizeSpecified = true;}
        }
        /// <summary>
        /// RecordNumberFrom has no stated relation to PageSize in this class. Each is specified and
        /// read on its own, and setting one leaves the other's flag untouched.
        /// </summary>
        public bool  RecordNumberFromSpecified { get; set; }
        public bool  RecordNumberFromEmpty { get { return RecordNumberFromSpecified?!RecordNumberFrom.HasValue:true; } }
        public int?  RecordNumberFrom 
        {
            get {return RecordNumberFromSpecified? _RecordNumberFrom:throw new InvalidOperationException("Property RecordNumberFrom not specified");}
            set {_RecordNumberFrom = value; RecordNumberFromSpecified = true;}
        }
        #endregion //Elements TransEnvFindIn
    }
    /// <summary>
    /// TranscationalEnvelope Schema<br />
    /// TransEnvTimeIn<br />
    /// Id=&quot;SST.TransEnvTimeIn&quot;
    /// </summary>
    [Component]
    public class TransEnvTimeInSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITransEnvTimeIn
    {
        /// <summary>
        /// Same four values as the first part of TransEnvFindInSST, without the paging pair. A copy
        /// between the two classes must copy each Specified flag as well, because reading an unset
        /// source value throws.
        /// </summary>
        private string _ClientCallId;
        private DateTime? _ClientTransactionDate;
        private DateTime? _BusinessTime;
        private DateTime? _SystemTime;

        #region Elements TransEnvTimeIn
        public bool  ClientCallIdSpecified { get; set; }
        public bool  ClientCallIdEmpty { get { return ClientCallIdSpecified?ClientCallId == null:true; } }
        public string  ClientCallId 
        {
            get {return ClientCallIdSpecified? _ClientCallId:throw new InvalidOperationException("Property ClientCallId not specified");}
            set {_ClientCallId = value; ClientCallIdSpecified = true;}
        }
        public bool  ClientTransactionDateSpecified { get; set; }
        public bool  ClientTransactionDateEmpty { get { return ClientTransactionDateSpecified?!ClientTransactionDate.HasValue:true; } }
        public DateTime?  ClientTransactionDate 
        {
            get {return ClientTransactionDateSpecified? _ClientTransactionDate:throw new InvalidOperationException("Property ClientTransactionDate not specified");}
            set {_ClientTransactionDate = value; ClientTransactionDateSpecified = true;}
        }
        /// <summary>
        /// BusinessTime and SystemTime are separate nullable values. Specifying one leaves the
        /// other unspecified, so a caller may supply either, both or neither.
        /// </summary>
        public bool  BusinessTimeSpecified { get; set; }
        public bool  BusinessTimeEmpty { get { return BusinessTimeSpecified?!BusinessTime.HasValue:true; } }
        public DateTime?  BusinessTime 
        {
            get {return BusinessTimeSpecified? _BusinessTime:throw new InvalidOperationException("Property BusinessTime not specified");}
            set {_BusinessTime = value; BusinessTimeSpecified = true;}
        }
        public bool  SystemTimeSpecified { get; set; }
        public bool  SystemTimeEmpty { get { return SystemTimeSpecified?!SystemTime.HasValue:true; } }
        public DateTime?  SystemTime 
        {
            get {return SystemTimeSpecified? _SystemTime:throw new InvalidOperationException("Property SystemTime not specified");}
            set {_SystemTime = value; SystemTimeSpecified = true;}
        }
        #endregion //Elements TransEnvTimeIn
    }
    /// <summary>
    /// TranscationalEnvelope Schema<br />
    /// TransEnvIn<br />
    /// Id=&quot;SST.TransEnvIn&quot;
    /// </summary>
    [Component]
    public class TransEnvInSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITransEnvIn
    {
        /// <summary>
        /// The smallest envelope holds only the client call id and client transaction date. Each is
        /// independently specified, so a new instance reports both as empty without throwing.
        /// </summary>
        private string _ClientCallId;
        private DateTime? _ClientTransactionDate;

        #region Elements TransEnvIn
        public bool  ClientCallIdSpecified { get; set; }
        public bool  ClientCallIdEmpty { get { return ClientCallIdSpecified?ClientCallId == null:true; } }
        public string  ClientCallId 
        {
            get {return ClientCallIdSpecified? _ClientCallId:throw new InvalidOperationException("Property ClientCallId not specified");}
            set {_ClientCallId = value; ClientCallIdSpecified = true;}
        }
        public bool  ClientTransactionDateSpecified { get; set; }
        public bool  ClientTransactionDateEmpty { get { return ClientTransactionDateSpecified?!ClientTransactionDate.HasValue:true; } }
        public DateTime?  ClientTransactionDate 
        {
            get {return ClientTransactionDateSpecified? _ClientTransactionDate:throw new InvalidOperationException("Property ClientTransactionDate not specified");}
            set {_ClientTransactionDate = value; ClientTransactionDateSpecified = true;}
        }
        #endregion //Elements TransEnvIn
    }
    /// <summary>
    /// TranscationalEnvelope Schema<br />
    /// TransEnvFindOut<br />
    /// Id=&quot;SST.TransEnvFindOut&quot;
    /// </summary>
    [Component]
    public class TransEnvFindOutSST : global::Weltetra.WSFramework.Entity.CommonEntity, ITransEnvFindOut
    {
        /// <summary>
        /// Output envelope fields. Both record counts are nullable, so a reply can specify them as
        /// null, which the Empty properties report as empty in the same way as an unset count.
        /// </summary>
        private string _CallId;
        private DateTime? _ServerTransactionDate;
        /// <summary>
        /// RecNoTotal is long? while RecNoDelivered is int?, so assigning the total to the
        /// delivered count needs an explicit narrowing cast, and a total above Int32.MaxValue would
        /// not fit.
        /// </summary>
        private long? _RecNoTotal;
        private int? _RecNoDelivered;

        #region Elements TransEnvFindOut
        public bool  CallIdSpecified { get; set; }
        public bool  CallIdEmpty { get { return CallIdSpecified?CallId == null:true; } }
        public string  CallId 
        {
            get {return CallIdSpecified? _CallId:throw new InvalidOperationException("Property CallId not specified");}
            set {_CallId = value; CallIdSpecified = true;}
        }
        public bool  ServerTransactionDateSpecified { get; set; }
        public bool  ServerTransactionDateEmpty { get { return ServerTransactionDateSpecified?!ServerTransactionDate.HasValue:true; } }
        public DateTime?  ServerTransactionDate 
        {
            get {return ServerTransactionDateSpecified? _ServerTransactionDate:throw new InvalidOperationException("Property ServerTransactionDate not specified");}
            set {_ServerTransactionDate = value; ServerTransactionDateSpecified = true;}
        }
        /// <summary>
        /// As with every value here, reading RecNoTotal on a fresh instance throws. Code building a
        /// reply must assign it, even as null, before anything reads it.
        /// </summary>
        public bool  RecNoTotalSpecified { get; set; }
        public bool  RecNoTotalEmpty { get { return RecNoTotalSpecified?!RecNoTotal.HasValue:true; } }
        public long?  RecNoTotal 
        {
            get {return RecNoTotalSpecified? _RecNoTotal:throw new InvalidOperationException("Property RecNoTotal not specified");}
            set {_RecNoTotal = value; RecNoTotalSpecified = true;}
        }
        public bool  RecNoDeliveredSpecified { get; set; }
        public bool  RecNoDeliveredEmpty { get { return RecNoDeliveredSpecified?!RecNoDelivered.HasValue:true; } }
        /// <summary>
        /// RecNoDelivered is not checked against RecNoTotal. The class stores whatever it is given,
        /// so any rule that relates the two counts has to be enforced by the code that fills the
        /// envelope.
        /// </summary>
        public int?  RecNoDelivered 
        {
            get {return RecNoDeliveredSpecified? _RecNoDelivered:throw new InvalidOperationException("Property RecNoDelivered not specified");}
            set {_RecNoDelivered = value; RecNoDeliveredSpecified = true;}
        }
        #endregion //Elements TransEnvFindOut
    }
}
