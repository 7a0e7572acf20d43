using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Weltetra.TaldeRa.Core.GraphDom;
using Weltetra.TaldeRa.Core.SourceCodeAggregatorParsing;
using Weltetra.TaldeRa.Core.Tools;
using Weltetra.TaldeRa.Core.UnixDiff;
using Weltetra.TaldeRa.UserActivity.Svc.Interfaces;
using Xunit;

namespace Backend.Tests
{
  public class CoreTests
  {
    [Fact]
    public void GraphIsWrittenAsGraphML()
    {
      var graph = new Graph();
      var author = new UserNode("alice");
      var code = new Node { Name = "Program.cs" };
      graph.AddNode(author);
      graph.AddNode(code);
      graph.Connect(author, code, new IsAuthorOfRelation());

      var text = new StringWriter();
      using (var writer = XmlWriter.Create(text))
        new GraphMLSerializer().Serialize(graph, writer);

      XNamespace ns = "http://graphml.graphdrawing.org/xmlns";
      var root = XDocument.Parse(text.ToString()).Root;
      var nodes = root.Descendants(ns + "node").ToList();
      Assert.Equal(new[] { "node0", "node1" }, nodes.Select(n => (string)n.Attribute("id")));
      Assert.Equal(new[] { "alice", "Program.cs" }, nodes.Select(n => n.Elements(ns + "data").Single(d => (string)d.Attribute("key") == "Name").Value));
      var edge = root.Descendants(ns + "edge").Single();
      Assert.Equal("node0", (string)edge.Attribute("source"));
      Assert.Equal("node1", (string)edge.Attribute("target"));
      Assert.Equal(typeof(IsAuthorOfRelation).FullName, edge.Elements(ns + "data").Single(d => (string)d.Attribute("key") == "G.Type").Value);
      Assert.Contains(root.Elements(ns + "key"), k => (string)k.Attribute("id") == "Name" && (string)k.Attribute("for") == "node");
      var keyIds = root.Elements(ns + "key").Select(k => (string)k.Attribute("id")).ToList();
      Assert.Equal(keyIds.Distinct(), keyIds);
    }

    private class LabelViews : ViewModelCollection<string, string>
    {
      public LabelViews(IList<string> models) : base(models) { }
      protected override string CreateModelViewFor(string model) { return "[" + model + "]"; }
    }

    [Fact]
    public void ViewsFollowAMoveOfTheirModels()
    {
      var models = new ObservableCollection<string> { "c", "d", "B" };
      var views = new LabelViews(models);

      models.Move(0, 2);

      Assert.Equal(new[] { "[d]", "[B]", "[c]" }, views);
    }

    [Fact]
    public void SolutionAndProjectAreParsedByTheParsersFoundThroughComponentCache()
    {
      string dir = Path.Combine(Path.GetTempPath(), "CoreTests-" + Guid.NewGuid().ToString("N"));
      Directory.CreateDirectory(Path.Combine(dir, "Proj"));
      Directory.CreateDirectory(Path.Combine(dir, "Other"));
      try
      {
        // Proj's entry holds a nested section, as a project with build dependencies has.
        File.WriteAllText(Path.Combine(dir, "All.sln"),
          "Microsoft Visual Studio Solution File, Format Version 12.00\r\n" +
          "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Proj\", \"Proj/Proj.csproj\", \"{11111111-2222-3333-4444-555555555555}\"\r\n" +
          "\tProjectSection(ProjectDependencies) = postProject\r\n" +
          "\t\t{66666666-2222-3333-4444-555555555555} = {66666666-2222-3333-4444-555555555555}\r\n" +
          "\tEndProjectSection\r\n" +
          "EndProject\r\n" +
          "Project(\"{FAE04EC0-301F-11D3-BF4B-00C04F79EFBC}\") = \"Other\", \"Other/Other.csproj\", \"{66666666-2222-3333-4444-555555555555}\"\r\n" +
          "EndProject\r\n");
        File.WriteAllText(Path.Combine(dir, "Other", "Other.csproj"),
          "<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" +
          "<PropertyGroup><ProjectGuid>{66666666-2222-3333-4444-555555555555}</ProjectGuid></PropertyGroup>" +
          "</Project>");
        File.WriteAllText(Path.Combine(dir, "Proj", "Proj.csproj"),
          "<Project ToolsVersion=\"4.0\" xmlns=\"http://schemas.microsoft.com/developer/msbuild/2003\">" +
          "<PropertyGroup><ProjectGuid>{11111111-2222-3333-4444-555555555555}</ProjectGuid></PropertyGroup>" +
          "<ItemGroup><Compile Include=\"Class1.cs\" /><Compile Include=\"../Shared/Common.cs\"><Link>Common.cs</Link></Compile></ItemGroup>" +
          "</Project>");

        var factory = SourceCodeAggregatorParserFactory.Instance;
        Assert.True(factory.IsFileExtensionSupported("csproj", SourceCodeAggregatorType.Project));
        var aggregations = factory.CreateSourceCodeAggregatorParser("sln").Parse(Path.Combine(dir, "All.sln"), SourceCodeFileNameType.Absolute);

        Assert.Equal(new[] { "Proj", "Other" }, aggregations.Select(a => a.AggregatorName));
        var project = aggregations[0];
        Assert.Equal("{11111111-2222-3333-4444-555555555555}", project.AggregatorId);
        Assert.Equal(new[] { "Class1.cs", "../Shared/Common.cs" }, project.SourceCodeFiles.Select(f => f.FileNameInAggregator));
        Assert.Equal(Path.Combine(dir, "Proj", "Class1.cs"), project.SourceCodeFiles[0].FileName);
        Assert.Equal(new[] { false, true }, project.SourceCodeFiles.Select(f => f.IsShared));
      }
      finally
      {
        Directory.Delete(dir, true);
      }
    }

    [Fact]
    public void UnixDiffIsAppliedToLines()
    {
      var diff = new UnixFormatDiff("2c2\n< b\n---\n> B\n4d3\n< d\n5a5,6\n> f\n> g\n");

      Assert.Equal(new List<DiffChangeType> { DiffChangeType.Change, DiffChangeType.Delete, DiffChangeType.Add }, diff.Changes.Select(c => c.ChangeType));
      Assert.Equal(new[] { "a", "B", "c", "e", "f", "g" }, diff.Apply("a\nb\nc\nd\ne\n"));
      // A file that a changeset adds starts from no lines.
      Assert.Equal(new[] { "a", "b" }, new UnixFormatDiff("0a1,2\n> a\n> b\n").Apply(new List<string>()));
    }

    [Fact]
    public void ActivityWithEventsAndStatesRoundTripsThroughXmlSerializer()
    {
      var time = new DateTime(2024, 5, 3, 10, 15, 0, DateTimeKind.Utc);
      var activity = new ActivityDto { StartTime = time, EndTime = time.AddMinutes(5), User = "user1", Workstation = "workstation1" };
      activity.Events.Add(new LyncStatusChangeDto { Time = time, Status = LyncStatusTypeEnum.Away });
      activity.Events.Add(new WebNavigateDto { Time = time.AddMinutes(1), Url = "http://127.0.0.1/a", SessionId = 7, IsMilestone = true });
      activity.States.Add(new HwUsageDto { AvgCpuUsage = 12, PeakCpuUsage = 80 });

      var serializer = new XmlSerializer(typeof(ActivityDto));
      var text = new StringWriter();
      serializer.Serialize(text, activity);
      var copy = (ActivityDto)serializer.Deserialize(new StringReader(text.ToString()));

      Assert.Equal(activity.ActivityId, copy.ActivityId);
      Assert.Equal("user1", copy.User);
      Assert.Equal(2, copy.Events.Count);
      var lync = Assert.IsType<LyncStatusChangeDto>(copy.Events[0]);
      Assert.Equal(LyncStatusTypeEnum.Away, lync.Status);
      Assert.Equal(time, lync.Time.ToUniversalTime());
      var web = Assert.IsType<WebNavigateDto>(copy.Events[1]);
      Assert.Equal("http://127.0.0.1/a", web.Url);
      Assert.Equal(7, web.SessionId);
      Assert.True(web.IsMilestone);
      var hw = Assert.IsType<HwUsageDto>(Assert.Single(copy.States));
      Assert.Equal(80, hw.PeakCpuUsage);
    }
  }
}
