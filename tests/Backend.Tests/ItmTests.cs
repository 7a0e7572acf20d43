using System;
using System.IO;
using System.Linq;
using ITMaintenance.Driver.Anchoring.Selectors;
using ITMaintenance.Driver.InformationTags;
using Weltetra.TaldeRa.AstRcs.Svc.Interfaces;
using Weltetra.TaldeRa.AstRcs.Svc.Proxy;
using Weltetra.TaldeRa.Core.Itm;
using Weltetra.TaldeRa.Core.Svc;
using Xunit;

namespace Backend.Tests
{
  public class ItmTests
  {
    private static WcfClientSettings Settings(int port)
    {
      return new WcfClientSettings { BaseAddress = "http://127.0.0.1:" + port, BindingType = WcfClientSettings.WcfBindingType.BasicHttp };
    }

    [Fact]
    public void CustomTagsRoundTripThroughItmService()
    {
      var tags = new ASTElementInformationTag[]
      {
        new CodeTierTag { BodyUri = "core:Body-Tier", AppRate = 0.7f, PrlRate = 0.2f, DbRate = 0.1f, Selector = new LineSelector { StartIndex = 3, EndIndex = 9 } },
        new SmellInformationTag { BodyUri = "core:Body-Smell", Rule = "LongMethod", ExternalInfo = "pmd", Message = "Method is too long" },
        new ClusterInformationTag { BodyUri = "core:Body-Cluster", ClusterId = 4, ClusterCenterDistApprox = 1.3f },
        new AuthorASTElementInformationTag { BodyUri = "core:Body-Author", CodeAuthor = @"DEVTEAM\pmarek", CommitCount = 5, Selector = new TextualContextSelector { StartIndex = 10, EndIndex = 42 } },
      };

      var host = ItmSvc.ItmService.CreateHost(new ItmSvc.ItmService(), new Uri("http://127.0.0.1:8780/"));
      host.Open();
      try
      {
        var proxy = new TagProxy(Settings(8780));
        for (int i = 0; i < tags.Length; i++)
        {
          var expected = tags[i];
          expected.TargetElement = ItmUriProvider.GetUriForAstRcsCodeEntityVersion(100 + i);
          expected.Uri = proxy.AddInformationTag(expected);

          var read = Assert.Single(proxy.GetInformationTags(new[] { expected.TargetElement }, false, null));

          Assert.IsType(expected.GetType(), read);
          expected.Generated = read.Generated; // the service stamps each version
          Assert.Equal(expected, read);
        }
      }
      finally
      {
        host.Close();
      }
    }

    [Fact]
    public void LoadAllPagesGathersEveryPage()
    {
      var folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Changesets");
      var host = AstRcsSvc.AstRcsWcfSvc.CreateHost(folder, new Uri("http://127.0.0.1:8781/"), 2);
      host.Open();
      try
      {
        var client = new AstRcsWcfSvcClient(Settings(8781));
        var all = client.LoadAllPages(
          (c, pageIndex) => c.SearchCodeEntities(new SearchCodeEntitiesRequest { ChangesetId = 1057, PageIndex = pageIndex }),
          response => response.CodeEntityVersions);

        var firstPage = client.SearchCodeEntities(new SearchCodeEntitiesRequest { ChangesetId = 1057 });
        var onePage = client.SearchCodeEntities(new SearchCodeEntitiesRequest { ChangesetId = 1057, PageSize = 1000 });
        Assert.True(firstPage.PageCount > 2);
        Assert.Equal(onePage.CodeEntityVersions.Select(v => v.Id), all.Select(v => v.Id));
        Assert.Contains(all, v => v.Declaration.Name == "Subtract");
      }
      finally
      {
        host.Close();
      }
    }
  }
}
