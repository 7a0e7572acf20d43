using System;
using System.Linq;

namespace Weltetra.WSFramework.StreamXmlProcessing
{
  /// <summary>
  /// Attribute reference in <see cref="LightXmlElement"/> instance.
  /// </summary>
  public class LightXmlAttribute
  {
    #region Attributes

    /// <summary>
    /// Local name. It means it has no namespace alias prefix
    /// </summary>
    private string mLocalName;
    /// <summary>
    /// Namespace uri from namespace alias prefix. It is propagated from parent
    /// <see cref="LightXmlDocument"/>
    /// </summary>
    private string mNamespaceUri;
    /// <summary>
    /// Original value of attribute
    /// </summary>
    private string mValue;

    #endregion

    #region Properties

    /// <summary>
    /// Name without namespace prefix; the prefix is resolved into NamespaceUri.
    /// </summary>
    public string LocalName { get { return mLocalName; } }
    public string NamespaceUri { get { return mNamespaceUri; } }
    public string Value { get { return mValue; } }

    #endregion

    #region .ctor

    /// <summary>
    /// With all arguments
    /// </summary>
    /// <param name="localName"></param>
    /// <param name="namespaceUri"></param>
    /// <param name="value"></param>
    public LightXmlAttribute(string localName, string namespaceUri, string value)
    {
      // Values are stored as given; no null or empty check is made on any argument.
      mLocalName = localName;
      mNamespaceUri = namespaceUri;
      mValue = value;
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Returns 'attribute name' + "=" + 'attribute value'.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Uses the local name only, so attributes from different namespaces with the same name print
      // alike.
      return string.Format("{0}={1}", mLocalName, Value);
    }

    #endregion
  }
}
