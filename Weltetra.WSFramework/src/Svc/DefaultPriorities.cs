/*
 * Priority numbers for inspectors and error handlers, from CallIdGen at 0 up to
 * OpAuthorizationInsp at 42767; TraceMsgInsp and FaultProvidingErrorHandler both use 32767.
 */
namespace Weltetra.WSFramework.Svc
{
    /// <summary>
    /// Provides priority numbers for known inspector types.
    /// </summary>
    public static class DefaultPriorities
    {
        public const int CallIdGen = 0;
        public const int TraceFaultInsp = 1000;
        public const int TraceMsgInsp = 32767;
        public const int LogMsgInsp = 32777;
        public const int XsdValidation = 32867;
        public const int WsTransactionEnvelopeProvider = 33767;
        public const int OpAuthorizationInsp = 42767;
        public const int FaultProvidingErrorHandler = 32767;
    }
}
