using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TGetClob, one interface per column.
    /// </summary>
    public static class ITGetClobPropertyInterface
    {
        public interface IClData : IMetaInterface
        {
            [DbColumn("CL_DATA")]
            [Persistent]
            string ClData { get; set; }
        }
    }
}
