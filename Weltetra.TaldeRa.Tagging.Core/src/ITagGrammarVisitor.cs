using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;

namespace Weltetra.TaldeRa.Tagging.Core {
using System.Diagnostics.CodeAnalysis;


/// <summary>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="TagGrammarParser"/>.
/// </summary>
/// <typeparam name="Result">
/// The return type of the visit operation. Use <see cref="object"/> for
/// operations with no return type.</typeparam>
public interface ITagGrammarVisitor<Result> : IParseTreeVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.endTag"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitEndTag([NotNull] TagGrammarParser.EndTagContext context);
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.tagType"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTagType([NotNull] TagGrammarParser.TagTypeContext context);
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.tagBody"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTagBody([NotNull] TagGrammarParser.TagBodyContext context);
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.tag"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitTag([NotNull] TagGrammarParser.TagContext context);
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.att"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitAtt([NotNull] TagGrammarParser.AttContext context);
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.endTagSign"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitEndTagSign([NotNull] TagGrammarParser.EndTagSignContext context);
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.userName"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitUserName([NotNull] TagGrammarParser.UserNameContext context);
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.freeText"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitFreeText([NotNull] TagGrammarParser.FreeTextContext context);
	/// <summary>
	/// Visit a parse tree produced by
	/// <see cref="TagGrammarParser.dateTimeUtc"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitDateTimeUtc([NotNull] TagGrammarParser.DateTimeUtcContext context);
}
} // namespace Weltetra.TaldeRa.Tagging.Core
