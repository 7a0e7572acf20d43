/*
 * Character large object that holds either a loaded string Value or a Reference to stored content.
 * ReadValue or ToString fetches the content through the registered IWSLobDriver only when Value is
 * null and a Reference is set. XML serialization and the string conversion read Value directly,
 * without loading it.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Weltetra.WSFramework.IoC;

namespace Weltetra.WSFramework.DataType
{
    public class Clob : IXmlSerializable
    {
        private string _value;

        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                // Setting a value drops any reference, so an explicitly set value is never
                // replaced by loaded content.
                Reference = null;
            }
        }

        public string Reference { get; set; }

        public static implicit operator Clob(string value)
        {
            return new Clob { Value = value };
        }

        /// <summary>
        /// Returns Value as it stands without calling ReadValue, so a Clob that holds only a
        /// Reference converts to null.
        /// </summary>
        public static implicit operator string(Clob value)
        {
            return value.Value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Value = reader.ReadElementString();
        }

        public void WriteXml(XmlWriter writer)
        {
            writer.WriteValue(Value);
        }

        /// <summary>
        /// Writes the backing field directly so that Reference survives the load.
        /// </summary>
        public void ReadValue()
        {
            if (Reference != null && Value == null)
            {
                var lobDriver = ComponentRegistryStorage.Instance.GetService<Interface.IWSLobDriver>();
                _value = lobDriver.GetStringFromClob(Reference);
            }
        }

        public override string ToString()
        {
            ReadValue();
            return Value;
        }
    }
}
