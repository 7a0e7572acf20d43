namespace Weltetra.WSFramework.Svc
{
    using System;
    using System.Reflection;
    using System.Text;

    using Weltetra.Component.Interfaces;
    using Weltetra.Gems.Trace;
    using Weltetra.WSFramework.Interface;
    using Weltetra.WSFramework.IoC;

    /// <summary> Logs each REST or WCF operation call, its request, reply or fault, to the archive
    /// log service (<see cref="IWSArchiveLogService"/>) when one is registered.
    /// </summary>
    /// <remarks> Partial class is splitted into files by operation type.
    /// </remarks>
    [Component]
    public partial class LoggingOperationInspector : IRestLoggingOperationInspector
    {
        #region IRestOperationInspector implementation

        ///<summary> <see cref = "IRestOperationInspector.Priority"/></summary>
        int IRestOperationInspector.Priority
        {
            get { return DefaultPriorities.LogMsgInsp; }
        }

        ///<summary> <see cref = "IRestOperationInspector.OnStart"/></summary>
        void IRestOperationInspector.OnStart(
            IRestServiceOperationDesc serviceOperation, object input, string requestContent, string xmlRequestMsg)
        {
            Log(WSLogOperationTypeEnum.In, serviceOperation.MethodInfo, requestContent);
        }

        ///<summary> <see cref = "IRestOperationInspector.OnSuccessfulEnd"/></summary>
        void IRestOperationInspector.OnSuccessfulEnd(
            IRestServiceOperationDesc serviceOperation, object output, string replyContent, string xmlReplyMsg)
        {
            Log(WSLogOperationTypeEnum.Out, serviceOperation.MethodInfo, replyContent);
        }

        ///<summary> <see cref = "IRestOperationInspector.OnFault"/></summary>
        void IRestOperationInspector.OnFault(
            IRestServiceOperationDesc serviceOperation, Exception ex, string replyContent, string xmlReplyMsg)
        {
            Log(WSLogOperationTypeEnum.Fault, serviceOperation.MethodInfo, replyContent);
        }

        ///<summary> <see cref = "IRestOperationInspector.OnSubscribe"/></summary>
        void IRestOperationInspector.OnSubscribe(IRestServiceDesc serviceDesc)
        {
            // Every operation is logged.
        }

        #endregion IRestOperationInspector implementation

        private static void Log(WSLogOperationTypeEnum type, MethodInfo serviceOperation, string content)
        {
            var registry = ComponentRegistryStorage.Instance;
            IWSArchiveLogService archive = registry.GetService<IWSArchiveLogService>(null, null, false, null);
            if (archive == null)
            {
                return;
            }
            IWsPrincipal principal = registry.GetService<IWsSecurityProvider>().CurrentPrincipal;
            archive.Log(
                CorrelationManager.ActualOperationId,
                DateTime.UtcNow,
                type,
                serviceOperation.Name,
                content == null ? null : Encoding.UTF8.GetBytes(content),
                principal == null || principal.Identity == null ? null : principal.Identity.Name);
        }
    }
}
