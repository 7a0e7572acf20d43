using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TWorkflow, one interface per column.
    /// </summary>
    public static class ITWorkflowPropertyInterface
    {
        public interface ISvMethod : IMetaInterface
        {
            [DbColumn("SV_METHOD")]
            [Persistent]
            string SvMethod { get; set; }
        }

        public interface ISvGroup : IMetaInterface
        {
            [DbColumn("SV_GROUP")]
            [Persistent]
            string SvGroup { get; set; }
        }

        public interface IUvLabel : IMetaInterface
        {
            [DbColumn("UV_LABEL")]
            [Persistent]
            string UvLabel { get; set; }
        }

        /// <summary>
        /// Marker of the ITWorkflow helper.
        /// </summary>
        public interface ITWorkflowHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the ITWorkflow entity helper.
        /// </summary>
        public interface ITWorkflowEntityHelper : IMetaInterface
        {
        }
    }
}
