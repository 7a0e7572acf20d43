namespace Weltetra.WSFramework.Attributes
{
    /// <summary>
    /// Enumeration defines names of technical columns used for ORM. For the 
    /// description of each column see <see cref="Weltetra.WSApplication.Metadata.TechnicalColumnNames"/> description. 
    /// </summary>
    public enum DBTechnicalColTypeEnum
    {
        /// <summary>
        /// Iid
        /// </summary>
        Iid = 0,

        /// <summary>
        /// Tid
        /// </summary>
        Tid = 1,

        /// <summary>
        /// TidHelper
        /// </summary>
        TidHelper = 2,

        /// <summary>
        /// Twrite
        /// </summary>
        Twrite = 3,

        /// <summary>
        /// TwCreate
        /// </summary>
        TwCreate = 4,

        /// <summary>
        /// TwLastModify
        /// </summary>
        TwLastModify = 5,

        /// <summary>
        /// Valid
        /// </summary>
        Valid = 6,

        /// <summary>
        /// Position
        /// </summary>
        Position = 7,

        /// <summary>
        /// Snum
        /// </summary>
        Snum = 8,

        /// <summary>
        /// Spos
        /// </summary>
        Spos = 9,

        /// <summary>
        /// TwFrom
        /// </summary>
        TwFrom = 10,

        /// <summary>
        /// TwTo
        /// </summary>
        TwTo = 11,

        /// <summary>
        /// Pk
        /// </summary>
        Pk = 12,

        /// <summary>
        /// Pks
        /// </summary>
        Pks = 13,

        /// <summary>
        /// ThFrom
        /// </summary>
        ThFrom = 14,

        /// <summary>
        /// ThTo
        /// </summary>
        ThTo = 15,

        /// <summary>
        /// TwEnd
        /// </summary>
        TwEnd = 16,

        /// <summary>
        /// ThBegin
        /// </summary>
        ThBegin = 17,

        /// <summary>
        /// ThFromLast
        /// </summary>
        ThFromLast = 18,

        /// <summary>
        /// ThEnd
        /// </summary>
        ThEnd = 19,

        /// <summary>
        /// Oper
        /// </summary>
        Oper = 20,

        /// <summary>
        /// FlagsM
        /// </summary>
        FlagsM = 21,

        /// <summary>
        /// FlagsS
        /// </summary>
        FlagsS = 22,

        /// <summary>
        /// Historical
        /// </summary>
        Historical = 23,

        /// <summary>
        /// Placelock
        /// </summary>
        Placelock = 24,

        /// <summary>
        /// ThWhen
        /// </summary>
        ThWhen = 25,

        /// <summary>
        /// TwWhen
        /// </summary>
        TwWhen = 26,

        /// <summary>
        /// Error
        /// </summary>
        Error = 27,

        /// <summary>
        /// Params
        /// </summary>
        Params = 28,

        /// <summary>
        /// Debug
        /// </summary>
        Debug = 29,
        
        /// <summary>
        /// UID
        /// </summary>
        Uid = 30,

        /// <summary>
        /// Delete flag
        /// </summary>
        DeleteFlag = 31,

        /// <summary>
        /// CUD Operation
        /// </summary>
        CUDOperation = 32,

        /// <summary>
        ///  Current instance path. Input value should be 'InstancePath'
        /// </summary>
        InstancePath = 33,

        /// <summary>
        /// Value provided by WSDataContext usually holds special value to correlate all stored procedures of given WS call.
        /// </summary>
        SvCallid = 34,

        /// <summary>
        /// Current request's principal ID.
        /// </summary>
        NlTidPrincipalId = 35,

        /// <summary>
        /// Current request's principal name.
        /// </summary>
        UvTidPrincipalName = 36,

        /// <summary>
        /// Current request's principal sid.
        /// </summary>
        SvTidPrincipalSid = 37,

        /// <summary>
        /// Current request's UvExternalPrincipal.
        /// </summary>
        UvExternalPrincipal = 38,

        /// <summary>
        /// Current request's TID UvTidOperName.
        /// </summary>
        UvTidOperName = 39,

        /// <summary>
        /// Current request's module ID.
        /// </summary>
        UuModuleId = 40,

        /// <summary>
        /// Ticket random part
        /// </summary>
        SvTicketRandomPart = 41,

        /// <summary>
        /// First row
        /// </summary>
        NlFirstRow = 42,

        /// <summary>
        /// Page size
        /// </summary>
        NlRows = 43,

        /// <summary>
        /// Not a technical column: a data column of the entity
        /// </summary>
        DataColumn = 44
    }
}
