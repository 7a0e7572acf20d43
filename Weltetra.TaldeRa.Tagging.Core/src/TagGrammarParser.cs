/*
 * Recursive-descent parser on the ANTLR 4 runtime for two token sequences, each of which must end
 * at EOF. A tag is a type, a separator, an optional body of attributes and free text, a body
 * separator, a user name and a UTC timestamp. An end tag is an end sign, optional free text, a
 * body separator, a user name and a timestamp. Each rule method builds its context node, pushes it
 * with EnterRule, matches tokens or calls sub-rule methods, and pops it with ExitRule, so the
 * returned tree mirrors the call nesting. A RecognitionException is caught in each rule, stored on
 * the context, then reported and recovered from by the error handler.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

namespace Weltetra.TaldeRa.Tagging.Core {
public class TagGrammarParser : Parser {
	/// <summary>
	/// Each token type value equals the index of its display name in tokenNames, where index 0 is
	/// the invalid token.
	/// </summary>
	public const int
		EndTagSign=1, TagType=2, TagTypeSeparator=3, Identifier=4, BracetL=5, 
		BracetR=6, FreeText=7, BodyIdSeparator=8, DateTimeUtc=9, UserName=10, IgnoreWs=11;
	/// <summary>
	/// Each rule index equals the position of its name in ruleNames and is passed to EnterRule and
	/// returned by the matching context's RuleIndex.
	/// </summary>
	public const int
		RULE_tag = 0, RULE_endTag = 1, RULE_tagBody = 2, RULE_freeText = 3, RULE_att = 4, 
		RULE_tagType = 5, RULE_userName = 6, RULE_dateTimeUtc = 7, RULE_endTagSign = 8;
	/// <summary>
	/// Same value as the ANTLR runtime's end-of-input token type, so Match(EOF) succeeds only after
	/// every token is consumed.
	/// </summary>
	protected const int EOF = -1;
	public static readonly string[] tokenNames = {
		"<INVALID>", "EndTagSign", "TagType", "TagTypeSeparator", "Identifier", 
		"'('", "')'", "FreeText", "BodyIdSeparator", "DateTimeUtc", "UserName", 
		"IgnoreWs"
	};
	public static readonly string[] ruleNames = {
		"tag", "endTag", "tagBody", "freeText", "att", "tagType", "userName", 
		"dateTimeUtc", "endTagSign"
	};

	public override string GrammarFileName { get { return "TagGrammar.g4"; } }
	public override string[] TokenNames { get { return tokenNames; } }
	public override string[] RuleNames { get { return ruleNames; } }

	    private int mode;
	/// <summary>
	/// The simulator shares the static _ATN across all instances and serves AdaptivePredict in
	/// tag().
	/// </summary>
	public TagGrammarParser(ITokenStream input) : base(input) {
		Interpreter = new ParserATNSimulator(this,_ATN);
	}
	/// <summary>
	/// Parse tree node for a whole tag. Its accessors find children by type and position and return
	/// null when that child is absent, e.g. tagBody() on the empty-body alternative.
	/// </summary>
	public class TagContext : ParserRuleContext {
		public TagTypeContext tagType() {
			return GetRuleContext<TagTypeContext>(0);
		}
		public ITerminalNode TagTypeSeparator() { return GetToken(TagGrammarParser.TagTypeSeparator, 0); }
		public TagBodyContext tagBody() {
			return GetRuleContext<TagBodyContext>(0);
		}
		public ITerminalNode BodyIdSeparator() { return GetToken(TagGrammarParser.BodyIdSeparator, 0); }
		public UserNameContext userName() {
			return GetRuleContext<UserNameContext>(0);
		}
		public DateTimeUtcContext dateTimeUtc() {
			return GetRuleContext<DateTimeUtcContext>(0);
		}
		public ITerminalNode EOF() { return GetToken(TagGrammarParser.EOF, 0); }
		public TagContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tag; } }
		/// <summary>
		/// Listener callbacks fire only for listeners that implement ITagGrammarListener; other
		/// listeners are silently skipped.
		/// </summary>
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterTag(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitTag(this);
		}
		/// <summary>
		/// A visitor that is not an ITagGrammarVisitor falls back to visiting the children
		/// generically.
		/// </summary>
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTag(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Entry rule for a tag. It returns its context even after a syntax error, so callers must
	/// check the context's exception or the error listeners instead of expecting a throw.
	/// </summary>
	[RuleVersion(0)]
	public TagContext tag() {
		// The current context becomes the parent and the current ATN state becomes the invoking
		// state, which links the node into the tree.
		TagContext _localctx = new TagContext(_ctx, State);
		EnterRule(_localctx, 0, RULE_tag);
		try {
			// State numbers are ATN state indexes that error reporting and recovery read, so they
			// must stay in step with _serializedATN.
			State = 33;
			// Decision 0 chooses between the two alternatives. Both begin with the same two tokens
			// and differ only after TagTypeSeparator, so plain one-token lookahead cannot pick.
			switch ( Interpreter.AdaptivePredict(_input,0,_ctx) ) {
			// Alternative with a body, e.g. TagType TagTypeSeparator Identifier BodyIdSeparator
			// UserName DateTimeUtc EOF.
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 18; tagType();
				State = 19; Match(TagTypeSeparator);
				State = 20; tagBody();
				State = 21; Match(BodyIdSeparator);
				State = 22; userName();
				State = 23; dateTimeUtc();
				// Requiring EOF rejects trailing tokens after the timestamp instead of leaving
				// them unread.
				State = 24; Match(EOF);
				}
				break;

			// Empty-body alternative, e.g. TagType TagTypeSeparator BodyIdSeparator UserName
			// DateTimeUtc EOF. It is needed because tagBody() demands at least one element.
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 26; tagType();
				State = 27; Match(TagTypeSeparator);
				State = 28; Match(BodyIdSeparator);
				State = 29; userName();
				State = 30; dateTimeUtc();
				State = 31; Match(EOF);
				}
				break;
			}
		} catch (RecognitionException re) {
			// The exception is kept on the node so that later tree consumers can see which subtree
			// failed.
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			// Runs on success and failure alike, so the context stack is always popped back to the
			// caller's node.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Parse tree node for an end tag; freeText() returns null when the optional free text was not
	/// present.
	/// </summary>
	public class EndTagContext : ParserRuleContext {
		public EndTagSignContext endTagSign() {
			return GetRuleContext<EndTagSignContext>(0);
		}
		public FreeTextContext freeText() {
			return GetRuleContext<FreeTextContext>(0);
		}
		public ITerminalNode BodyIdSeparator() { return GetToken(TagGrammarParser.BodyIdSeparator, 0); }
		public UserNameContext userName() {
			return GetRuleContext<UserNameContext>(0);
		}
		public DateTimeUtcContext dateTimeUtc() {
			return GetRuleContext<DateTimeUtcContext>(0);
		}
		public ITerminalNode EOF() { return GetToken(TagGrammarParser.EOF, 0); }
		public EndTagContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_endTag; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterEndTag(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitEndTag(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitEndTag(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Entry rule for an end tag: end sign, optional free text, body separator, user name,
	/// timestamp, then EOF.
	/// </summary>
	[RuleVersion(0)]
	public EndTagContext endTag() {
		EndTagContext _localctx = new EndTagContext(_ctx, State);
		EnterRule(_localctx, 2, RULE_endTag);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 35; endTagSign();
			State = 37;
			// One token of lookahead decides the optional part: only a FreeText token enters
			// freeText(), and anything else continues with the separator match.
			_la = _input.La(1);
			if (_la==FreeText) {
				{
				State = 36; freeText();
				}
			}

			// If the optional text was skipped and this token is not a BodyIdSeparator, Match
			// raises the error handled below.
			State = 39; Match(BodyIdSeparator);
			State = 40; userName();
			State = 41; dateTimeUtc();
			State = 42; Match(EOF);
			}
		} catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Node for a tag body. att() and freeText() return their children in order, and the indexed
	/// overloads pick the i-th child of that kind.
	/// </summary>
	public class TagBodyContext : ParserRuleContext {
		public IReadOnlyList<AttContext> att() {
			return GetRuleContexts<AttContext>();
		}
		public IReadOnlyList<FreeTextContext> freeText() {
			return GetRuleContexts<FreeTextContext>();
		}
		public FreeTextContext freeText(int i) {
			return GetRuleContext<FreeTextContext>(i);
		}
		public AttContext att(int i) {
			return GetRuleContext<AttContext>(i);
		}
		public TagBodyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tagBody; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterTagBody(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitTagBody(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTagBody(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses one or more body elements in any mix and order, e.g. Identifier FreeText Identifier
	/// gives att, freeText, att and stops at the next BodyIdSeparator.
	/// </summary>
	[RuleVersion(0)]
	public TagBodyContext tagBody() {
		TagBodyContext _localctx = new TagBodyContext(_ctx, State);
		EnterRule(_localctx, 4, RULE_tagBody);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 46;
			// Lets the error handler resynchronise on the current token before each element
			// decision.
			ErrorHandler.Sync(this);
			_la = _input.La(1);
			// A do-while loop, so at least one element is always attempted; an empty body reaches
			// the default branch and fails.
			do {
				{
				State = 46;
				// The next token alone picks the element: Identifier starts an attribute and
				// FreeText starts free text.
				switch (_input.La(1)) {
				case Identifier:
					{
					State = 45; att();
					}
					break;
				case FreeText:
					{
					State = 44; freeText();
					}
					break;
				default:
					// Caught below, so the tag rule sees a recorded error instead of an exception.
					throw new NoViableAltException(this);
				}
				}
				State = 48;
				ErrorHandler.Sync(this);
				// The loop repeats while the next token can start another element; any other
				// token, such as BodyIdSeparator, ends the body.
				_la = _input.La(1);
			} while ( _la==Identifier || _la==FreeText );
			}
		} catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public class FreeTextContext : ParserRuleContext {
		public ITerminalNode FreeText() { return GetToken(TagGrammarParser.FreeText, 0); }
		public FreeTextContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_freeText; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterFreeText(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitFreeText(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitFreeText(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public FreeTextContext freeText() {
		FreeTextContext _localctx = new FreeTextContext(_ctx, State);
		EnterRule(_localctx, 6, RULE_freeText);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 50; Match(FreeText);
			}
		} catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Node for an attribute. BracetL, FreeText and BracetR return null when the attribute has no
	/// parenthesised value.
	/// </summary>
	public class AttContext : ParserRuleContext {
		public ITerminalNode Identifier() { return GetToken(TagGrammarParser.Identifier, 0); }
		public ITerminalNode BracetR() { return GetToken(TagGrammarParser.BracetR, 0); }
		public ITerminalNode BracetL() { return GetToken(TagGrammarParser.BracetL, 0); }
		public ITerminalNode FreeText() { return GetToken(TagGrammarParser.FreeText, 0); }
		public AttContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_att; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterAtt(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitAtt(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitAtt(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses an identifier, optionally followed by a parenthesised value, e.g. Identifier '('
	/// FreeText ')'.
	/// </summary>
	[RuleVersion(0)]
	public AttContext att() {
		AttContext _localctx = new AttContext(_ctx, State);
		EnterRule(_localctx, 8, RULE_att);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 52; Match(Identifier);
			State = 56;
			_la = _input.La(1);
			// Once '(' is seen, FreeText and ')' are both required; a missing one raises a
			// RecognitionException instead of treating the attribute as bare.
			if (_la==BracetL) {
				{
				State = 53; Match(BracetL);
				State = 54; Match(FreeText);
				State = 55; Match(BracetR);
				}
			}

			}
		} catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Leaf node wrapping the single TagType token.
	/// </summary>
	public class TagTypeContext : ParserRuleContext {
		public ITerminalNode TagType() { return GetToken(TagGrammarParser.TagType, 0); }
		public TagTypeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_tagType; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterTagType(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitTagType(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitTagType(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Matches exactly one TagType token; the rules for userName, dateTimeUtc and endTagSign below
	/// follow the same single-token pattern.
	/// </summary>
	[RuleVersion(0)]
	public TagTypeContext tagType() {
		TagTypeContext _localctx = new TagTypeContext(_ctx, State);
		EnterRule(_localctx, 10, RULE_tagType);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 58; Match(TagType);
			}
		} catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Leaf node wrapping the single UserName token.
	/// </summary>
	public class UserNameContext : ParserRuleContext {
		public ITerminalNode UserName() { return GetToken(TagGrammarParser.UserName, 0); }
		public UserNameContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_userName; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterUserName(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitUserName(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitUserName(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public UserNameContext userName() {
		UserNameContext _localctx = new UserNameContext(_ctx, State);
		EnterRule(_localctx, 12, RULE_userName);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 60; Match(UserName);
			}
		} catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Leaf node wrapping the single DateTimeUtc token.
	/// </summary>
	public class DateTimeUtcContext : ParserRuleContext {
		public ITerminalNode DateTimeUtc() { return GetToken(TagGrammarParser.DateTimeUtc, 0); }
		public DateTimeUtcContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_dateTimeUtc; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterDateTimeUtc(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitDateTimeUtc(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDateTimeUtc(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public DateTimeUtcContext dateTimeUtc() {
		DateTimeUtcContext _localctx = new DateTimeUtcContext(_ctx, State);
		EnterRule(_localctx, 14, RULE_dateTimeUtc);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 62; Match(DateTimeUtc);
			}
		} catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Leaf node wrapping the single EndTagSign token.
	/// </summary>
	public class EndTagSignContext : ParserRuleContext {
		public ITerminalNode EndTagSign() { return GetToken(TagGrammarParser.EndTagSign, 0); }
		public EndTagSignContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_endTagSign; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.EnterEndTagSign(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITagGrammarListener typedListener = listener as ITagGrammarListener;
			if (typedListener != null) typedListener.ExitEndTagSign(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITagGrammarVisitor<TResult> typedVisitor = visitor as ITagGrammarVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitEndTagSign(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public EndTagSignContext endTagSign() {
		EndTagSignContext _localctx = new EndTagSignContext(_ctx, State);
		EnterRule(_localctx, 16, RULE_endTagSign);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 64; Match(EndTagSign);
			}
		} catch (RecognitionException re) {
			_localctx.exception = re;
			_errHandler.ReportError(this, re);
			_errHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Serialised form of the grammar's state network. The state and decision numbers used in the
	/// rule methods index into it, so editing either one alone breaks prediction and recovery.
	/// </summary>
	public static readonly string _serializedATN =
		"\x3\xAF6F\x8320\x479D\xB75C\x4880\x1605\x191C\xAB37\x3\r\x45\x4\x2\t\x2"+
		"\x4\x3\t\x3\x4\x4\t\x4\x4\x5\t\x5\x4\x6\t\x6\x4\a\t\a\x4\b\t\b\x4\t\t"+
		"\t\x4\n\t\n\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2"+
		"\x3\x2\x3\x2\x3\x2\x3\x2\x3\x2\x5\x2$\n\x2\x3\x3\x3\x3\x5\x3(\n\x3\x3"+
		"\x3\x3\x3\x3\x3\x3\x3\x3\x3\x3\x4\x3\x4\x6\x4\x31\n\x4\r\x4\xE\x4\x32"+
		"\x3\x5\x3\x5\x3\x6\x3\x6\x3\x6\x3\x6\x5\x6;\n\x6\x3\a\x3\a\x3\b\x3\b\x3"+
		"\t\x3\t\x3\n\x3\n\x3\n\x2\x2\x2\v\x2\x2\x4\x2\x6\x2\b\x2\n\x2\f\x2\xE"+
		"\x2\x10\x2\x12\x2\x2\x2@\x2#\x3\x2\x2\x2\x4%\x3\x2\x2\x2\x6\x30\x3\x2"+
		"\x2\x2\b\x34\x3\x2\x2\x2\n\x36\x3\x2\x2\x2\f<\x3\x2\x2\x2\xE>\x3\x2\x2"+
		"\x2\x10@\x3\x2\x2\x2\x12\x42\x3\x2\x2\x2\x14\x15\x5\f\a\x2\x15\x16\a\x5"+
		"\x2\x2\x16\x17\x5\x6\x4\x2\x17\x18\a\n\x2\x2\x18\x19\x5\xE\b\x2\x19\x1A"+
		"\x5\x10\t\x2\x1A\x1B\a\x2\x2\x3\x1B$\x3\x2\x2\x2\x1C\x1D\x5\f\a\x2\x1D"+
		"\x1E\a\x5\x2\x2\x1E\x1F\a\n\x2\x2\x1F \x5\xE\b\x2 !\x5\x10\t\x2!\"\a\x2"+
		"\x2\x3\"$\x3\x2\x2\x2#\x14\x3\x2\x2\x2#\x1C\x3\x2\x2\x2$\x3\x3\x2\x2\x2"+
		"%\'\x5\x12\n\x2&(\x5\b\x5\x2\'&\x3\x2\x2\x2\'(\x3\x2\x2\x2()\x3\x2\x2"+
		"\x2)*\a\n\x2\x2*+\x5\xE\b\x2+,\x5\x10\t\x2,-\a\x2\x2\x3-\x5\x3\x2\x2\x2"+
		".\x31\x5\b\x5\x2/\x31\x5\n\x6\x2\x30.\x3\x2\x2\x2\x30/\x3\x2\x2\x2\x31"+
		"\x32\x3\x2\x2\x2\x32\x30\x3\x2\x2\x2\x32\x33\x3\x2\x2\x2\x33\a\x3\x2\x2"+
		"\x2\x34\x35\a\t\x2\x2\x35\t\x3\x2\x2\x2\x36:\a\x6\x2\x2\x37\x38\a\a\x2"+
		"\x2\x38\x39\a\t\x2\x2\x39;\a\b\x2\x2:\x37\x3\x2\x2\x2:;\x3\x2\x2\x2;\v"+
		"\x3\x2\x2\x2<=\a\x4\x2\x2=\r\x3\x2\x2\x2>?\a\f\x2\x2?\xF\x3\x2\x2\x2@"+
		"\x41\a\v\x2\x2\x41\x11\x3\x2\x2\x2\x42\x43\a\x3\x2\x2\x43\x13\x3\x2\x2"+
		"\x2\a#\'\x30\x32:";
	/// <summary>
	/// Deserialised once per process and shared. Static initializers run in declaration order, so
	/// _serializedATN is already assigned when this runs.
	/// </summary>
	public static readonly ATN _ATN =
		ATNSimulator.Deserialize(_serializedATN.ToCharArray());
}
}
