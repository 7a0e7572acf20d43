using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Weltetra.TaldeRa.Tagging.Core;
using Xunit;

namespace Backend.Tests
{
  public class TaggingTests
  {
    private const string Id = "DOMAIN/user 2020-01-02T03:04:05.0000000Z";
    private static readonly DateTime IdDate = new DateTime(2020, 1, 2, 3, 4, 5, DateTimeKind.Utc);

    private static TagParser CreateParser()
    {
      var todo = new TagType("Todo", "Work to do", null, new TagAttributeInfo[] { new IntTagAttributeInfo("prio", "Priority", 1, 5) });
      return new TagParser(new TagProfile("Default", null, new[] { todo }));
    }

    private static GeneralLineCommentProcessor CreateCSharpProcessor()
    {
      return new GeneralLineCommentProcessor(new List<string> { "cs" }, new Regex("//(?<Comment>.*)"), "// {0}");
    }

    [Fact]
    public void TagParserParsesTagAndItsEndTag()
    {
      TagParser parser = CreateParser();
      string tagText = "Todo: fix the loop #prio(2) | " + Id;
      string endTagText = "@@Todo | " + Id;

      Assert.True(parser.IsTag(tagText));
      TagParseResult tag = parser.ParseTag(tagText);
      Assert.True(tag.IsSuccess, string.Join("; ", tag.Errors));
      Assert.Equal("Todo", tag.Tag.TagType.Name);
      Assert.Equal("fix the loop #prio(2)", tag.Tag.TagBody);
      Assert.Equal(2, tag.Tag.Attributes["prio"].Value);
      Assert.Equal("DOMAIN/user", tag.Tag.Creator);
      Assert.Equal(IdDate, tag.Tag.DateCreated);

      Assert.True(parser.IsEndTag(endTagText));
      EndTagParseResult endTag = parser.ParseEndTag(endTagText);
      Assert.True(endTag.IsSuccess, string.Join("; ", endTag.Errors));
      Assert.Equal("DOMAIN/user", endTag.Creator);
      Assert.Equal(IdDate, endTag.DateCreated);
    }

    [Fact]
    public void TagParseStreamPairsTagWithEndTagOverLines()
    {
      var stream = new TagParseStream(CreateCSharpProcessor(), CreateParser());
      stream.AddLine("int i = 0; // Todo: check bounds #prio(1) | " + Id);
      stream.AddLine("i++;");
      stream.AddLine("// an ordinary comment");
      stream.AddLine("    // @@Todo | " + Id);

      Assert.Empty(stream.ParseErrors);
      Tag tag = Assert.Single(stream.Tags);
      Assert.Equal(0, tag.StartLine);
      Assert.Equal(3, tag.EndLine);
    }

    [Fact]
    public void TagParseStreamReportsEndTagWithoutStart()
    {
      var stream = new TagParseStream(CreateCSharpProcessor(), CreateParser());
      stream.AddLine("return;");
      stream.AddLine("  // @@Todo | " + Id);

      Assert.Empty(stream.Tags);
      TagParseError error = Assert.Single(stream.ParseErrors);
      Assert.Equal(1, error.Line);
      Assert.Equal(5, error.Column);
      Assert.StartsWith("Missing start tag", error.Message);
    }

    [Fact]
    public void LineCommentProcessorManagerFindsProcessorByExtensionWithOrWithoutDot()
    {
      GeneralLineCommentProcessor processor = CreateCSharpProcessor();
      var manager = new LineCommentProcessorManager(new ILineCommentProcessor[] { processor });

      Assert.Same(processor, manager.GetProcessor("cs"));
      Assert.Same(processor, manager.TryGetProcessor(".CS"));
      Assert.False(manager.SupportsFileExtension("vb"));
      Assert.Null(manager.TryGetProcessor("vb"));
    }
  }
}
