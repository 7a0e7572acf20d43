/*
 * Collects ANTLR lexer and parser syntax errors into a list owned by the caller. TagParser shares
 * that list between the lexer, the parser and the later visitor, so all errors for one comment end
 * up together.
 */
using System;
using System.Collections.Generic;
using Antlr4.Runtime;

namespace Weltetra.TaldeRa.Tagging.Core
{
    /// <summary>
    /// Listens for parse errors in (E)BNF tag grammar. Parses are stored in parent object.
    /// </summary>
    internal class TagAntlrParseErrorListener : IAntlrErrorListener<int>, IAntlrErrorListener<IToken>
    {
        private List<TagParseError> mParseErrors;


        public TagAntlrParseErrorListener(List<TagParseError> parseErrors)
        {
            if (parseErrors == null) { throw new ArgumentNullException("parseErrors"); }
            mParseErrors = parseErrors;
        }


        public void SyntaxError(IRecognizer recognizer, int offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            // ANTLR lines are 1-based; subtracting one makes them 0-based like the other errors,
            // while the column is kept as given.
            mParseErrors.Add(new TagParseError(line - 1, charPositionInLine, msg));
        }
        public void SyntaxError(IRecognizer recognizer, IToken offendingSymbol, int line, int charPositionInLine, string msg, RecognitionException e)
        {
            mParseErrors.Add(new TagParseError(line - 1, charPositionInLine, msg));
        }
    }
}
