using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Business interface of TVersionSST.
    /// </summary>
    public interface ITVersion
        : ITVersionPropertyInterface.ISvVersion
        , ITVersionPropertyInterface.ISvProject
        , ITVersionPropertyInterface.ISvWorkspace
        , ITVersionPropertyInterface.ISvSolution
        , ITVersionPropertyInterface.ISvBuildVersion
        , IMetaInterface
    {
    }

    /// <summary>
    /// Entity form of ITVersion.
    /// </summary>
    public interface ITVersionEntity : ITVersion
    {
    }
}
