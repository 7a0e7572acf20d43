/*
 * Pairs an attribute definition with the raw text and converted value of one parsed occurrence,
 * plus its column span. Instances come only from TryCreate, so each one holds a value that passed
 * its definition's TryConvert.
 */
using System;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class TagAttribute
    {
        public TagAttributeInfo AttributeInfo { get; private set; }
        /// <summary>
        /// String representation of converted value
        /// </summary>
        public string StrValue { get; private set; }
        /// <summary>
        /// Converted value
        /// </summary>
        public object Value { get; private set; }
        public int StartColumn { get; private set; }
        public int EndColumn { get; private set; }
        

        private TagAttribute(TagAttributeInfo attributeInfo, string strValue, object value, int startColumn, int endColumn)
        {
            // StrValue keeps the text as written, untrimmed, while Value holds the converted form.
            StrValue = strValue;
            AttributeInfo = attributeInfo;
            Value = value;
            StartColumn = startColumn;
            EndColumn = endColumn;
        }

        public static TagAttribute TryCreate(TagAttributeInfo attributeInfo, string strValue, int startColumn, int endColumn, out string validationError)
        {
            if (attributeInfo == null) { throw new ArgumentNullException("attributeInfo"); }

            object convertedValue;
            // On failure the definition's message is passed out and null is returned instead of
            // throwing. TagParser turns that message into a parse error at the attribute's start
            // column.
            if (attributeInfo.TryConvert(strValue, out convertedValue, out validationError))
            {
                return new TagAttribute(attributeInfo, strValue, convertedValue, startColumn, endColumn);
            }
            else
            {
                return null;
            }
        }


        public override string ToString()
        {
            return AttributeInfo.Name + "(" + StrValue + ")";
        }
    }
}
