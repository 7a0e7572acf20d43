/*
 * Recognizes and parses tag comments in two modes. With a TagProfile, only the profile's tag type
 * names start a tag, and each attribute must be declared on its type and pass that definition's
 * conversion. Without a profile, a fixed pattern decides what looks like a tag and every attribute
 * is accepted as a string. ParseTag and ParseEndTag run an ANTLR lexer and parser and then
 * TagParseVisitor, stopping at the first stage that reports errors.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Antlr4.Runtime;

namespace Weltetra.TaldeRa.Tagging.Core
{
    public class TagParser
    {
        /// <summary>
        /// Rewrites a leading "@@" to "@&lt;" so both end-tag forms go through the same grammar
        /// rule.
        /// </summary>
        private static Regex mNewEndTagFormatRegex = new Regex(@"^@@");
        private static Regex mEndTagRegex = new Regex(@"^(@<|@@)");


        private Regex mTagRegex;
        private TagProfile mProfile;
        /// <summary>
        /// Created only by the parameterless constructor, which is the one mode that reads it; one
        /// string definition is cached per attribute name, case-insensitively.
        /// </summary>
        private ConcurrentDictionary<string, StringTagAttributeInfo> mGenericAttributes;


        public TagParser(TagProfile profile)
        {
            if (profile == null) { throw new ArgumentNullException("profile"); }

            mProfile = profile;
            BuildTagRegex();
        }

        public TagParser()
        {
            BuildTagRegex();
            mGenericAttributes = new ConcurrentDictionary<string, StringTagAttributeInfo>(StringComparer.OrdinalIgnoreCase);
        }

        public bool IsTag(string commentContent)
        {
            if (String.IsNullOrWhiteSpace(commentContent)) { return false; }

            // Null when the profile has no tag types, so no comment is ever treated as a tag.
            if (mTagRegex == null)
            {
                return false;
            }
            return mTagRegex.IsMatch(commentContent);
        }


        public bool IsEndTag(string commentContent)
        {
            if (String.IsNullOrWhiteSpace(commentContent)) { return false; }

            // Anchored at the very start of the comment, so whitespace before "@<" or "@@"
            // prevents a match.
            return mEndTagRegex.IsMatch(commentContent);
        }

        public TagParseResult ParseTag(string commentContent)
        {
            if (commentContent == null) { throw new ArgumentNullException("commentContent"); }
            if (String.IsNullOrWhiteSpace(commentContent)) { throw new ArgumentException("commentContent is empty or contains only whitespaces"); }

            List<TagParseError> parseErrors = new List<TagParseError>();
            var tagGrammarParser = CreateAntlrParser(commentContent, parseErrors);
            var tagContext = tagGrammarParser.tag();
            // Syntax errors stop here so the visitor never walks a broken tree.
            if (parseErrors.Count != 0)
            {
                return new TagParseResult(parseErrors);
            }
            
            TagParseVisitor visitor = new TagParseVisitor(parseErrors);
            tagContext.Accept(visitor);
            if (parseErrors.Count != 0)
            {
                return new TagParseResult(parseErrors);
            }

            TagType tagType = null;
            // Without a profile tagType stays null; with one, an unknown type is reported at
            // column 0.
            if (mProfile != null && !mProfile.TagTypesByName.TryGetValue(visitor.TagType, out tagType))
            {
                return new TagParseResult(new List<TagParseError>{ new TagParseError(0, 0, string.Format("'{0}' is not supported tag type", visitor.TagType))});
            }

            // All attribute errors are collected before returning, not only the first.
            var convertedAttributes = ParseAttributes(visitor, tagType, out parseErrors);
            if (parseErrors.Count != 0)
            {
                return new TagParseResult(parseErrors);
            }
            
            Tag tag;
            // A profile-backed tag keeps its TagType; otherwise only the type name from the text
            // is stored.
            if (tagType != null)
            {
                tag = new Tag(tagType, visitor.TagBody, visitor.UserName, visitor.DateTime, convertedAttributes);
            }
            else
            {
                tag = new Tag(visitor.TagType, visitor.TagBody, visitor.UserName, visitor.DateTime, convertedAttributes);
            }
            return new TagParseResult(tag);
        }

        public EndTagParseResult ParseEndTag(string commentContent)
        {
            if (commentContent == null) { throw new ArgumentNullException("commentContent"); }
            if (String.IsNullOrWhiteSpace(commentContent)) { throw new ArgumentException("commentContent is empty or contains only whitespaces"); }

            List<TagParseError> parseErrors = new List<TagParseError>();
            commentContent = mNewEndTagFormatRegex.Replace(commentContent, "@<");
            var tagGrammarParser = CreateAntlrParser(commentContent, parseErrors);
            var tagContext = tagGrammarParser.endTag();
            if (parseErrors.Count != 0)
            {
                return new EndTagParseResult(parseErrors);
            }

            TagParseVisitor visitor = new TagParseVisitor(parseErrors);
            tagContext.Accept(visitor);
            if (parseErrors.Count != 0)
            {
                return new EndTagParseResult(parseErrors);
            }

            // Only the user name and timestamp are taken from an end tag; TagParseStream uses them
            // to find the matching start tag.
            return new EndTagParseResult(visitor.UserName, visitor.DateTime);
        }

        private List<TagAttribute> ParseAttributes(TagParseVisitor visitor, TagType tagType, out List<TagParseError> parseErrors)
        {
            List<TagAttribute> convertedAttributes = new List<TagAttribute>();
            parseErrors = new List<TagParseError>();
            foreach (var attribute in visitor.TagAttributes)
            {
                TagAttributeInfo attributeInfo = null;
                // With a profile, an attribute that is not declared on the tag type is reported
                // and skipped.
                if (mProfile != null && !tagType.AttributesByName.TryGetValue(attribute.Key, out attributeInfo))
                {
                    parseErrors.Add(new TagParseError(0, attribute.Value.StartColumn, string.Format("Unknown attribute '{0}' in tag '{1}'", attribute.Key, tagType.Name)));
                    continue;
                }
                
                if (mProfile == null)
                {
                    // Without a profile, every name maps to a shared string definition.
                    attributeInfo = GetGenericAttribute(attribute.Key);
                }

                string converisonError;
                var convertedAttribute = TagAttribute.TryCreate(attributeInfo, attribute.Value.StrValue, attribute.Value.StartColumn, attribute.Value.EndColumn, out converisonError);
                if (convertedAttribute == null)
                {
                    parseErrors.Add(new TagParseError(0, attribute.Value.StartColumn, converisonError));
                }
                else
                {
                    convertedAttributes.Add(convertedAttribute);
                }
            }

            return convertedAttributes;
        }

        private void BuildTagRegex()
        {
            if (mProfile != null)
            {
                if (mProfile.TagTypesByName.Count > 0)
                {
                    mTagRegex = new Regex(@"^\s*(" + String.Join("|", mProfile.TagTypesByName.Values.Select(td => td.Name)) + @")\s*(:| |$)", RegexOptions.IgnoreCase);
                }
                else
                {
                    mTagRegex = null;
                }
            }
            else
            {
                // Without a profile, the pattern expects an identifier, a colon or a space, a body
                // without "|", then "|". After that come a non-blank user token, one whitespace
                // character, and a timestamp shaped yyyy-MM-ddTHH:mm:ss with a separator, seven
                // fractional digits and Z. Only trailing whitespace may follow.
                mTagRegex = new Regex(@"^\s*[A-Za-z_]\w*\s*[: ][^|]*\|\s*[^\s]+\s\d\d\d\d-\d\d-\d\dT\d\d:\d\d:\d\d.\d\d\d\d\d\d\dZ\s*$");
            }
        }

        private TagGrammarParser CreateAntlrParser(string commentContent, List<TagParseError> parseErrors)
        {
            AntlrInputStream inputStream = new AntlrInputStream(commentContent);
            TagGrammarLexer lexer = new TagGrammarLexer(inputStream);

            // The default listeners are replaced so that lexer and parser errors land in
            // parseErrors.
            lexer.RemoveErrorListeners();
            lexer.AddErrorListener(new TagAntlrParseErrorListener(parseErrors));
            CommonTokenStream tokens = new CommonTokenStream(lexer);

            var tagGrammarParser = new TagGrammarParser(tokens);
            tagGrammarParser.RemoveErrorListeners();
            tagGrammarParser.AddErrorListener(new TagAntlrParseErrorListener(parseErrors));

            return tagGrammarParser;
        }

        private StringTagAttributeInfo GetGenericAttribute(string name)
        {
            // GetOrAdd keeps concurrent callers on one shared definition per name, although the
            // factory may run more than once.
            return mGenericAttributes.GetOrAdd(name, k => new StringTagAttributeInfo(k, null, null));
        }
    }
}
