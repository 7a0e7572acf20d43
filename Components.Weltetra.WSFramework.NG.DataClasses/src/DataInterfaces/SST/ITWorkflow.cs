using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TWorkflowSST.
    /// </summary>
    public interface ITWorkflow
        : ITWorkflowPropertyInterface.ISvMethod
        , ITWorkflowPropertyInterface.ISvGroup
        , ITWorkflowPropertyInterface.IUvLabel
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ITWorkflow.
    /// </summary>
    public interface ITWorkflowEntity : ITWorkflow
    {
    }
}
