using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Weltetra.TaldeRa.Core.Svc;
using Weltetra.TaldeRa.Tagging.Admin.Interfaces;
using Weltetra.TaldeRa.Tagging.Admin.Proxy;
using Weltetra.TaldeRa.Tagging.Core;
using Xunit;

namespace Backend.Tests
{
  public class TagProfileTests
  {
    private const string Id = "DOMAIN/user 2020-01-02T03:04:05.0000000Z";

    // The stand-in's sample data, copied to the test output by the reference to stubs/TagProfileSvc.
    private static readonly string ProfilesFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Profiles");

    [Fact]
    public void ConvertedProfileRejectsOutOfRangeValueAndUnknownAttribute()
    {
      TagProfileDto dto;
      using (var stream = File.OpenRead(Path.Combine(ProfilesFolder, "Standard.xml")))
      {
        dto = (TagProfileDto)new XmlSerializer(typeof(TagProfileDto)).Deserialize(stream);
      }
      var parser = new TagParser(new TagProfileConverter().Convert(dto));

      Assert.True(parser.ParseTag("Bug: wrong sum #severity(High) #reproducible(true) | " + Id).IsSuccess);
      var outOfRange = Assert.Single(parser.ParseTag("Todo: fix the loop #prio(9) | " + Id).Errors);
      Assert.Contains("greater than max value '5'", outOfRange.Message);
      var unknown = Assert.Single(parser.ParseTag("Todo: fix the loop #owner(me) | " + Id).Errors);
      Assert.StartsWith("Unknown attribute 'owner'", unknown.Message);
    }

    [Fact]
    public void ClientLoadsProfileAndCommentFormatsFromService()
    {
      var host = TagProfileSvc.TagProfileWcfSvc.CreateHost(ProfilesFolder, new Uri("http://127.0.0.1:8770/"));
      host.Open();
      try
      {
        var client = new TagProfileSvcClient(new WcfClientSettings { BaseAddress = "http://127.0.0.1:8770", BindingType = WcfClientSettings.WcfBindingType.BasicHttp });

        var profile = new TagProfileConverter().Convert(client.GetTagProfile(new GetTagProfileRequest { profileId = "Standard" }).Profile);
        var severity = (EnumTagAttributeInfo)profile.TagTypesByName["Bug"].AttributesByName["severity"];
        Assert.Equal(new[] { "Low", "Medium", "High", "Critical" }, severity.ValidValues.Select(v => v.Name));

        var processor = client.CreateLineCommentProcessorManager().GetProcessor("cs");
        var comment = processor.ExtractComment("var url = \"http://a//b\"; // Todo: check #prio(2) | " + Id);
        Assert.Equal("Todo: check #prio(2) | " + Id, comment.Comment);
        Assert.True(new TagParser(profile).ParseTag(comment.Comment).IsSuccess);
      }
      finally
      {
        host.Close();
      }
    }
  }
}
