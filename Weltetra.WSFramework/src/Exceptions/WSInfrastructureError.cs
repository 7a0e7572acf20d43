using System.Collections.Generic;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Weltetra.WSFramework.Exceptions
{
    /// <summary>
    /// Base SQL action exception.
    /// </summary>
    [MessageClassType(WSMessageClassTypeEnum.InfrastructureError)]
    public class WSInfrastructureError : IGenerateFieldInterface
    {
        /// <summary>
        /// ErrStaleUpdateInternal
        /// </summary>
        public const string ErrStaleUpdateInternal = @"Stale update error Uid:'{0}'";

        /// <summary>
        /// ErrUserNotAuthenticated
        /// </summary>
        public const string ErrUserNotAuthenticated = "User is not authenticated in AAM.T_PRINCIPAL";

        /// <summary>
        /// ErrUnknownEnumCacheType
        /// </summary>
        public const string ErrUnknownEnumCacheType = "Unknown enum cache type:'{0}'";

        /// <summary>
        /// ErrInvalidUidFormat
        /// </summary>
        public const string ErrInvalidUidFormat = "Invalid format of UID:'{0}'";

        /// <summary>
        /// ErrInvalidIdFormat
        /// </summary>
        public const string ErrInvalidIdFormat = "Invalid format of ID:'{0}'";

        /// <summary>
        /// ErrEntityIdNotExists
        /// </summary>
        public const string ErrEntityIdNotExists = "Entity  with specified primary key '{0}' does not exists in database for type '{1}'";

        /// <summary>
        /// ErrSQLInfrastructure
        /// </summary>
        public const string ErrSQLInfrastructure = @"SQL Infrastructure error";

        /// <summary>
        /// ErrEnumCacheKeyNotFound
        /// </summary>
        public const string ErrEnumCacheKeyNotFound = "Entity with primary key '{0}' not found in enum cache for type '{1}'";

        /// <summary>
        /// ErrEnumCacheColumnValueNotFound
        /// </summary>
        public const string ErrEnumCacheColumnValueNotFound = "Entity with value '{0}' in column '{1}' not found in enum cache for type '{2}'";

        /// <summary>
        /// ErrEnumCacheColumnMoreValues
        /// </summary>
        public const string ErrEnumCacheColumnMoreValues = "Entity with value '{0}' in column '{1}' found more than once in enum cache for type '{2}'";

        /// <summary>
        /// ErrGetMethodBadId
        /// </summary>
        [MessageTypeClient(true)]
        public const string ErrGetMethodBadId = "Get procedure '{0}' returned no result. Entity Id does not exist";

        /// <summary>
        /// ErrTicketInfoUnauthorizedUser
        /// </summary>
        public const string ErrTicketInfoUnauthorizedUser = "Only requester can read its ticket info";

        /// <summary>
        /// ErrInputXsdValidation
        /// </summary>
        [MessageTypeClient(true)]
        public const string ErrInputXsdValidation = @"Input xml is not valid according to schema";

        /// <summary>
        /// ErrOutputXsdValidation
        /// </summary>
        public const string ErrOutputXsdValidation = @"Output xml is not valid according to schema";

        /// <summary>
        /// ErrTooManyEntries
        /// </summary>
        public const string ErrTooManyEntries = @"Too many entries found for type '{0}'";


        /// <summary>
        /// ErrNoEntries
        /// </summary>
        public const string ErrNoEntries = @"No entries found for type '{0}'";


        /// <summary>
        /// ErrCardinality
        /// </summary>
        public const string ErrCardinality = @"Number of entries must be between {0} and {1} for type '{2}'. List contains {3} entries";


        /// <summary>
        /// ErrRequiredPropertyIsNull
        /// </summary>
        [MessageTypeClient(true)]
        public const string ErrRequiredPropertyIsNull = "Required property '{0}' cannot be null ";

        /// <summary>
        /// ErrFileUploadMissingFileException
        /// </summary>
        public const string ErrFileUploadMissingFileException = "Nie je možné otvoriť prílohu odoslanú na server '{0}'.";

        /// <summary>
        /// ErrFileUploadMissingFileException2
        /// </summary>
        public const string ErrFileUploadMissingFileException2 = "Nie je možné otvoriť prílohu odoslanú na server '{0}'.";

        /// <summary>
        /// UnauthorizedForClaim
        /// </summary>
        public const string UnauthorizedForClaim = "User is not authorized for claim '{0}'";
    }

}
