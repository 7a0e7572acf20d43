using Weltetra.WSFramework.Interface;

namespace Components.Weltetra.WSFramework.NG.DataInterfaces.SST
{
    /// <summary>
    /// Parameters of the stored procedure SpDeleteSpan, one interface per parameter.
    /// </summary>
    public static class ISpDeleteSpanrequestPropertyInterface
    {
        public interface INlTableId : IMetaInterface
        {
            int? NlTableId { get; set; }
        }

        public interface INjIid : IMetaInterface
        {
            long? NjIid { get; set; }
        }
    }
}
