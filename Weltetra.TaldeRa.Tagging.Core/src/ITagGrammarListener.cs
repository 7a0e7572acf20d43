using Antlr4.Runtime.Misc;
using IParseTreeListener = Antlr4.Runtime.Tree.IParseTreeListener;
using IToken = Antlr4.Runtime.IToken;

namespace Weltetra.TaldeRa.Tagging.Core {
using System.Diagnostics.CodeAnalysis;


/// <summary>
/// This interface defines a complete listener for a parse tree produced by
/// <see cref="TagGrammarParser"/>.
/// </summary>
public interface ITagGrammarListener : IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.endTag"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEndTag([NotNull] TagGrammarParser.EndTagContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.endTag"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEndTag([NotNull] TagGrammarParser.EndTagContext context);

	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.tagType"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTagType([NotNull] TagGrammarParser.TagTypeContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.tagType"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTagType([NotNull] TagGrammarParser.TagTypeContext context);

	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.tagBody"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTagBody([NotNull] TagGrammarParser.TagBodyContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.tagBody"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTagBody([NotNull] TagGrammarParser.TagBodyContext context);

	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.tag"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterTag([NotNull] TagGrammarParser.TagContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.tag"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitTag([NotNull] TagGrammarParser.TagContext context);

	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.att"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterAtt([NotNull] TagGrammarParser.AttContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.att"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitAtt([NotNull] TagGrammarParser.AttContext context);

	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.endTagSign"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterEndTagSign([NotNull] TagGrammarParser.EndTagSignContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.endTagSign"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitEndTagSign([NotNull] TagGrammarParser.EndTagSignContext context);

	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.userName"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterUserName([NotNull] TagGrammarParser.UserNameContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.userName"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitUserName([NotNull] TagGrammarParser.UserNameContext context);

	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.freeText"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterFreeText([NotNull] TagGrammarParser.FreeTextContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.freeText"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitFreeText([NotNull] TagGrammarParser.FreeTextContext context);

	/// <summary>
	/// Enter a parse tree produced by
	/// <see cref="TagGrammarParser.dateTimeUtc"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterDateTimeUtc([NotNull] TagGrammarParser.DateTimeUtcContext context);
	/// <summary>
	/// Exit a parse tree produced by
	/// <see cref="TagGrammarParser.dateTimeUtc"/>.
	/// <para>
	/// The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitDateTimeUtc([NotNull] TagGrammarParser.DateTimeUtcContext context);
}
} // namespace Weltetra.TaldeRa.Tagging.Core
