// One type per message constant of Weltetra.WSFramework.Exceptions.WSInfrastructureError; the type stands for
// the message as its code (WSMessage.ResolveMessage drops ".Properties." to find the text).
namespace Weltetra.WSFramework.Exceptions.Properties.WSInfrastructureError
{
    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrStaleUpdateInternal"/>
    /// </summary>
    public class ErrStaleUpdateInternal
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrUserNotAuthenticated"/>
    /// </summary>
    public class ErrUserNotAuthenticated
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrUnknownEnumCacheType"/>
    /// </summary>
    public class ErrUnknownEnumCacheType
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrInvalidUidFormat"/>
    /// </summary>
    public class ErrInvalidUidFormat
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrInvalidIdFormat"/>
    /// </summary>
    public class ErrInvalidIdFormat
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrEntityIdNotExists"/>
    /// </summary>
    public class ErrEntityIdNotExists
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrSQLInfrastructure"/>
    /// </summary>
    public class ErrSQLInfrastructure
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrEnumCacheKeyNotFound"/>
    /// </summary>
    public class ErrEnumCacheKeyNotFound
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrEnumCacheColumnValueNotFound"/>
    /// </summary>
    public class ErrEnumCacheColumnValueNotFound
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrEnumCacheColumnMoreValues"/>
    /// </summary>
    public class ErrEnumCacheColumnMoreValues
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrGetMethodBadId"/>
    /// </summary>
    public class ErrGetMethodBadId
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrTicketInfoUnauthorizedUser"/>
    /// </summary>
    public class ErrTicketInfoUnauthorizedUser
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrInputXsdValidation"/>
    /// </summary>
    public class ErrInputXsdValidation
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrOutputXsdValidation"/>
    /// </summary>
    public class ErrOutputXsdValidation
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrTooManyEntries"/>
    /// </summary>
    public class ErrTooManyEntries
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrNoEntries"/>
    /// </summary>
    public class ErrNoEntries
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrCardinality"/>
    /// </summary>
    public class ErrCardinality
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrRequiredPropertyIsNull"/>
    /// </summary>
    public class ErrRequiredPropertyIsNull
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrFileUploadMissingFileException"/>
    /// </summary>
    public class ErrFileUploadMissingFileException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.ErrFileUploadMissingFileException2"/>
    /// </summary>
    public class ErrFileUploadMissingFileException2
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSInfrastructureError.UnauthorizedForClaim"/>
    /// </summary>
    public class UnauthorizedForClaim
    {
    }
}
