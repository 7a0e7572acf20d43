using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Antlr4.Runtime.Misc;


namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// Visitor for common tag and end tag grammar, which populates data from parse tree.
    /// </summary>
    internal class TagParseVisitor : TagGrammarBaseVisitor<object>
    {
        public string TagType   { get; private set; }
        public string TagBody  { get; private set; }
        public string UserName  { get; private set; }
        public DateTime DateTime { get; private set; }
        public Dictionary<string, TagAttributeParseInfo> TagAttributes { get; private set; }

        private List<TagParseError> mParseErrors;


        public TagParseVisitor(List<TagParseError> parseErrors)
        {
            if (parseErrors == null) { throw new ArgumentNullException("parseErrors"); }

            // Case-insensitive keys make "a" and "A" count as the same attribute.
            TagAttributes = new Dictionary<string, TagAttributeParseInfo>(StringComparer.OrdinalIgnoreCase);
            mParseErrors = parseErrors;
        }

        public override object VisitTagType(TagGrammarParser.TagTypeContext context)
        {
            TagType = context.GetText();
            return null;
        }

        public override object VisitTagBody(TagGrammarParser.TagBodyContext context)
        {
            TagBody = context.GetText();
            // The whole body text is stored first, then the children are visited so that
            // attributes inside the body are collected.
            VisitChildren(context);
            return null;
        }

        public override object VisitAtt(TagGrammarParser.AttContext context)
        {
            var identifier = context.Identifier();
            var freeText = context.FreeText();

            // The first character of the identifier token is dropped to get the attribute name.
            string name = identifier.GetText().Substring(1);
            if (TagAttributes.ContainsKey(name))
            {
                // Only the first occurrence of a duplicated name is kept.
                mParseErrors.Add(new TagParseError(0, context.Start.Column, string.Format("Duplicate argument '{0}' has been found", name)));
            }
            else
            {
                TagAttributes[name] = new TagAttributeParseInfo(freeText != null ? freeText.GetText() : null, context.Start.Column, context.Stop.Column);
            }

            return null;
        }

        public override object VisitUserName(TagGrammarParser.UserNameContext context)
        {
            UserName = context.GetText();
            return null;
        }

        public override object VisitDateTimeUtc(TagGrammarParser.DateTimeUtcContext context)
        {
            string strValue = context.GetText();
            DateTime dateTime;
            // A null format provider uses the current culture, and AdjustToUniversal converts the
            // result to UTC. On failure the error is recorded and DateTime is still assigned, set
            // to the default value.
            bool parsed = DateTime.TryParse(strValue, null, System.Globalization.DateTimeStyles.AdjustToUniversal, out dateTime);
            if (!parsed)
            {
                mParseErrors.Add(new TagParseError(0, context.Start.Column, string.Format("'{0}' is not valid DateTime value", strValue)));
            }

            DateTime = dateTime;
            return null;
        }
    }
}
