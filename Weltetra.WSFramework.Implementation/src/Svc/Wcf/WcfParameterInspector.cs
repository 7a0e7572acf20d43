/*
 * Bridges WCF parameter inspection to a composite operation inspector, reporting the start and the
 * end of each call to one service method.
 */
using System.Reflection;
using System.ServiceModel.Dispatcher;

namespace Weltetra.WSFramework.Svc.Wcf
{
    class WcfParameterInspector : IParameterInspector
    {
        private WcfCompositeOperationInspector mCompositeWcfOperationInspector;
        private MethodInfo mServiceOperation;

        public WcfParameterInspector(WcfCompositeOperationInspector compositeWcfOperationInspector, MethodInfo serviceOperation)
        {
            mCompositeWcfOperationInspector = compositeWcfOperationInspector;
            mServiceOperation = serviceOperation;
        }

        object IParameterInspector.BeforeCall(string operationName, object[] inputs)
        {
            // Only the first input is passed on to the composite inspector.
            mCompositeWcfOperationInspector.OnOperationStart(mServiceOperation, inputs[0]);

            // No correlation state is needed, since AfterCall ignores it.
            return null;
        }

        void IParameterInspector.AfterCall(string operationName, object[] outputs, object returnValue, object correlationState)
        {
            mCompositeWcfOperationInspector.OnOperationEnd(mServiceOperation, outputs, returnValue);
        }
    }
}
