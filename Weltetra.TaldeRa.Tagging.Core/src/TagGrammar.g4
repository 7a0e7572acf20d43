/*
 * Grammar of tag comments, for example
 *     Todo: text #prio(2) | DOMAIN/user 2020-01-02T03:04:05.0000000Z
 * and of end tags, for example
 *     @<Todo | DOMAIN/user 2020-01-02T03:04:05.0000000Z
 * (TagParser rewrites the "@@" end-tag prefix to "@<" before parsing).
 *
 * The C# parser TagGrammarParser.cs, ITagGrammarVisitor.cs and ITagGrammarListener.cs in this folder
 * were generated from this grammar; TagGrammarLexer.cs and TagGrammarBaseVisitor.cs were generated
 * with Antlr4.CodeGenerator 4.6.6 (Antlr4UseCSharpGenerator, listener and visitor on, namespace
 * Weltetra.TaldeRa.Tagging.Core). The build does not run the generator: regenerate them by hand
 * after changing this file, and copy the parser's serialized ATN into TagGrammarParser.cs.
 */
grammar TagGrammar;

@parser::members {
    private int mode;
}

@lexer::members {
    /// <summary>
    /// Part of the comment the lexer is in: 0 = before the tag type or end-tag sign, 1 = after
    /// the tag type, 2 = tag body (up to the '|'), 3 = tag id (user name and date).
    /// </summary>
    private int mode;
}

tag
    :   tagType TagTypeSeparator tagBody BodyIdSeparator userName dateTimeUtc EOF
    |   tagType TagTypeSeparator BodyIdSeparator userName dateTimeUtc EOF
    ;

endTag
    :   endTagSign freeText? BodyIdSeparator userName dateTimeUtc EOF
    ;

tagBody
    :   (freeText | att)+
    ;

freeText
    :   FreeText
    ;

att
    :   Identifier (BracetL FreeText BracetR)?
    ;

tagType
    :   TagType
    ;

userName
    :   UserName
    ;

dateTimeUtc
    :   DateTimeUtc
    ;

endTagSign
    :   EndTagSign
    ;

EndTagSign
    :   '@<' {mode == 0}? {mode = 2;}
    ;

TagType
    :   [a-zA-Z_] [a-zA-Z0-9_]* {mode == 0}? {mode = 1;}
    ;

/* ':' (with optional blanks before it) or blanks alone, e.g. "Todo: text" or "Todo text". */
TagTypeSeparator
    :   ([ \t]* ':' | [ \t]+) {mode == 1}? {mode = 2;}
    ;

/* Attribute name with its '#' marker, e.g. "#prio"; the visitor drops the marker. */
Identifier
    :   '#' [a-zA-Z_] [a-zA-Z0-9_]* {mode == 2}?
    ;

BracetL
    :   '('
    ;

BracetR
    :   ')'
    ;

/* Text of the body or of an attribute value: starts with a non-blank, keeps inner and trailing
   blanks, and stops before '#', '(', ')' or '|'. */
FreeText
    :   ~[ \t\r\n#()|] ~[\r\n#()|]* {mode == 2}?
    ;

BodyIdSeparator
    :   '|' {mode == 2}? {mode = 3;}
    ;

/* UTC round-trip date ("o" format), e.g. 2020-01-02T03:04:05.0000000Z; an offset instead of 'Z'
   is accepted too. Listed before UserName, so a date is never taken for a user name. */
DateTimeUtc
    :   Digit Digit Digit Digit '-' Digit Digit '-' Digit Digit
        'T' Digit Digit ':' Digit Digit ':' Digit Digit ('.' Digit+)?
        ('Z' | [+\-] Digit Digit ':' Digit Digit) {mode == 3}?
    ;

UserName
    :   ~[ \t\r\n]+ {mode == 3}?
    ;

IgnoreWs
    :   [ \t\r\n]+ -> skip
    ;

fragment Digit
    :   [0-9]
    ;
