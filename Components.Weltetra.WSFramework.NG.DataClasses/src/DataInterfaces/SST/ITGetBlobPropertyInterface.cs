using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TGetBlob, one interface per column.
    /// </summary>
    public static class ITGetBlobPropertyInterface
    {
        public interface IBlData : IMetaInterface
        {
            [DbColumn("BL_DATA")]
            [Persistent]
            System.IO.Stream BlData { get; set; }
        }
    }
}
