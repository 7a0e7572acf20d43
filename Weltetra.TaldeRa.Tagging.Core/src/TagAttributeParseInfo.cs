/*
 * Holds one attribute as collected by TagParseVisitor before conversion: its raw text, which is
 * null when no free text followed the name, and its column span.
 */
namespace Weltetra.TaldeRa.Tagging.Core
{
    internal class TagAttributeParseInfo
    {
        public string StrValue { get; private set; }
        public int StartColumn { get; private set; }
        public int EndColumn { get; private set; }

        public TagAttributeParseInfo(string strValue, int startColumn, int endColumn)
        {
            StrValue = strValue;
            StartColumn = startColumn;
            EndColumn = endColumn;
        }
    }
}
