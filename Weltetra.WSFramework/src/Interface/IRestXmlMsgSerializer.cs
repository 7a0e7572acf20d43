namespace Weltetra.WSFramework.Interface
{
    /// <summary>
    /// The XML serializer; other serializers (XHTML) and the debug output use it to write XML.
    /// </summary>
    public interface IRestXmlMsgSerializer : IRestMsgSerializer
    {
    }
}
