using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Columns of TVersion, one interface per column.
    /// </summary>
    public static class ITVersionPropertyInterface
    {
        public interface ISvVersion : IMetaInterface
        {
            [DbColumn("SV_VERSION")]
            [Persistent]
            string SvVersion { get; set; }
        }

        public interface ISvProject : IMetaInterface
        {
            [DbColumn("SV_PROJECT")]
            [Persistent]
            string SvProject { get; set; }
        }

        public interface ISvWorkspace : IMetaInterface
        {
            [DbColumn("SV_WORKSPACE")]
            [Persistent]
            string SvWorkspace { get; set; }
        }

        public interface ISvSolution : IMetaInterface
        {
            [DbColumn("SV_SOLUTION")]
            [Persistent]
            string SvSolution { get; set; }
        }

        public interface ISvBuildVersion : IMetaInterface
        {
            [DbColumn("SV_BUILD_VERSION")]
            [Persistent]
            string SvBuildVersion { get; set; }
        }

        /// <summary>
        /// Marker of the ITVersion helper.
        /// </summary>
        public interface ITVersionHelper : IMetaInterface
        {
        }

        /// <summary>
        /// Marker of the ITVersion entity helper.
        /// </summary>
        public interface ITVersionEntityHelper : IMetaInterface
        {
        }
    }
}
