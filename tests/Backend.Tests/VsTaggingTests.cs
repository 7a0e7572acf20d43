using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Weltetra.TaldeRa.Core.Svc;
using Weltetra.TaldeRa.Tagging.Core;
using Weltetra.TaldeRa.Tagging.Core.VisualStudio;
using Weltetra.TaldeRa.Tagging.VsAddIn;
using Xunit;

namespace Backend.Tests
{
  public class VsTaggingTests
  {
    // The stand-in's sample data, copied to the test output by the reference to stubs/TagProfileSvc.
    private static readonly string ProfilesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiles");

    [Fact]
    public void CreatedTagAndEndTagParseBackWithTypeAttributesAndUser()
    {
      var todo = new TagType("Todo", "Work to do", ": check bounds #prio(2)", new TagAttributeInfo[] { new IntTagAttributeInfo("prio", "Priority", 1, 5) });
      var parser = new TagParser(new TagProfile("Default", null, new[] { todo }));
      string tagIdString = TagCommentHelper.CreateTagIdString(true);

      TagParseResult tag = parser.ParseTag(TagCommentHelper.CreateTag(todo, tagIdString));
      Assert.True(tag.IsSuccess, string.Join("; ", tag.Errors));
      Assert.Equal("Todo", tag.Tag.TagType.Name);
      Assert.Equal(2, tag.Tag.Attributes["prio"].Value);
      Assert.Equal(UserManager.Instance.UserName, tag.Tag.Creator);

      EndTagParseResult endTag = parser.ParseEndTag(TagCommentHelper.CreateEndTag(todo, tagIdString));
      Assert.True(endTag.IsSuccess, string.Join("; ", endTag.Errors));
      Assert.Equal(tag.Tag.Creator, endTag.Creator);
      Assert.Equal(tag.Tag.DateCreated, endTag.DateCreated);
    }

    [Fact]
    public async Task ClosedDocumentTagReaderReportsTagErrorsWithActiveProfile()
    {
      const string Id = "DOMAIN/user 2020-01-02T03:04:05.0000000Z";
      var host = TagProfileSvc.TagProfileWcfSvc.CreateHost(ProfilesFolder, new Uri("http://127.0.0.1:8772/"));
      host.Open();
      string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".cs");
      try
      {
        // The IDE-side managers load the active profile and the comment formats from the profile service.
        WcfClientManager.Instance.TagProfileServiceSettings = new WcfClientSettings { BaseAddress = "http://127.0.0.1:8772", BindingType = WcfClientSettings.WcfBindingType.BasicHttp };
        await TagProfileManager.Instance.ActivateProfileAsync("Standard");
        await LineCommentProcessorVsManager.Instance.UpdateLineCommentProcessorManagerAsync();
        Assert.Equal("Standard development", TagProfileManager.Instance.ActiveTagProfile.Name);

        File.WriteAllLines(fileName, new[]
        {
          "class A {",
          "  // Todo: check bounds #prio(2) | " + Id,
          "  int i;",
          "  // @@Todo | " + Id,
          "  int j; // Bug: wrong sum #severity(Huge) | " + Id,
          "}",
        });
        // The reader of a closed solution file; only its factory needs the IDE's project item.
        var reader = (ClosedDocumentTagReader)Activator.CreateInstance(typeof(ClosedDocumentTagReader),
          BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { fileName }, null);
        reader.ReadDocument();

        TagParseError error = Assert.Single(reader.TagErrors);
        Assert.Equal(4, error.Line);
        Assert.Contains("Huge", error.Message);
      }
      finally
      {
        File.Delete(fileName);
        host.Close();
      }
    }
  }
}
