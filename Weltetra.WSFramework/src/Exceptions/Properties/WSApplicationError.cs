// One type per message constant of Weltetra.WSFramework.Exceptions.WSApplicationError; the type stands for
// the message as its code (WSMessage.ResolveMessage drops ".Properties." to find the text).
namespace Weltetra.WSFramework.Exceptions.Properties.WSApplicationError
{
    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrGeneralException"/>
    /// </summary>
    public class ErrGeneralException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrStaleUpdate"/>
    /// </summary>
    public class ErrStaleUpdate
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrCheckTodayException"/>
    /// </summary>
    public class ErrCheckTodayException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrCheckNowException"/>
    /// </summary>
    public class ErrCheckNowException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrCheckDateLessOrEqualThanException"/>
    /// </summary>
    public class ErrCheckDateLessOrEqualThanException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrCheckDateLessThanException"/>
    /// </summary>
    public class ErrCheckDateLessThanException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrIntegerRangeException"/>
    /// </summary>
    public class ErrIntegerRangeException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrRegexException"/>
    /// </summary>
    public class ErrRegexException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrAcceptExtensionException"/>
    /// </summary>
    public class ErrAcceptExtensionException
    {
    }

    /// <summary>
    /// <see cref="Weltetra.WSFramework.Exceptions.WSApplicationError.ErrFileUploadException"/>
    /// </summary>
    public class ErrFileUploadException
    {
    }
}
