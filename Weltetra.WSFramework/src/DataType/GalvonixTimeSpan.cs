/*
 * Wraps a TimeSpan that converts implicitly to and from TimeSpan and serializes to XML as
 * hours:minutes:seconds text. ReadXml and Parse both go through ParseValue, so reading XML and
 * parsing a string accept the same formats.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Weltetra.WSFramework.DataType
{
    /// <summary>
    /// Timespan. Serialized as HH:MM:SS
    /// </summary>
    public struct GalvonixTimeSpan : IXmlSerializable
    {
        private TimeSpan _value;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="ticks">Ticks</param>
        public GalvonixTimeSpan(long ticks)
        {
            _value = new TimeSpan(ticks);
        }

        public static implicit operator GalvonixTimeSpan(TimeSpan value)
        {
            var res = new GalvonixTimeSpan();
            res._value = value;
            return res;
        }

        public static implicit operator TimeSpan(GalvonixTimeSpan value)
        {
            return value._value;
        }

        #region IXmlSerializable Members

        public XmlSchema GetSchema()
        {
            return (null);
        }

        public void ReadXml(System.Xml.XmlReader reader)
        {
            // Reads the element's text content and moves past the element before parsing.
            string strElementValue = reader.ReadElementString();
            ParseValue(strElementValue);
        }

        public static GalvonixTimeSpan Parse(string tsVal)
        {
            GalvonixTimeSpan ts = new GalvonixTimeSpan();
            ts.ParseValue(tsVal);
            return ts;
        }


        /// <summary>
        /// Maps one, two or three colon-separated integers to hours, hours:minutes or
        /// hours:minutes:seconds; for example '7:05' gives 7 h 5 min. The catch rewraps every
        /// failure, including the wrong-count throw, a non-integer part, a null string or an
        /// out-of-range value, so callers always get an InvalidCastException that carries the input
        /// text.
        /// </summary>
        private void ParseValue(string tsVal)
        {
            try
            {
                string[] parts = tsVal.Split(':');
                switch (parts.Length)
                {
                    case 1:
                        _value = new TimeSpan(Int32.Parse(parts[0]), 0, 0);
                        break;
                    case 2:
                        _value = new TimeSpan(Int32.Parse(parts[0]), Int32.Parse(parts[1]), 0);
                        break;
                    case 3:
                        _value = new TimeSpan(Int32.Parse(parts[0]), Int32.Parse(parts[1]), Int32.Parse(parts[2]));
                        break;
                    default:
                        throw new InvalidCastException(String.Format("Invalid timespan format '{0}'", tsVal));
                }
            }
            catch (Exception ex)
            {
                throw new InvalidCastException(String.Format("Invalid timespan format '{0}'", tsVal), ex);
            }
        }

        public void WriteXml(System.Xml.XmlWriter writer)
        {
            // Days*24 + Hours gives total hours, so 1 day 2 h 3 min 4 s is written as 26:03:04;
            // fractions of a second are dropped.
            writer.WriteValue(String.Format("{0}:{1:D2}:{2:D2}", _value.Days * 24 + _value.Hours, _value.Minutes, _value.Seconds));
        }

        #endregion
    }
}
