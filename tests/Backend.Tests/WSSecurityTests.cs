using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Threading;
using Weltetra.Component;
using Weltetra.WSFramework.Components.RbacSecurity;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.IoC;
using Xunit;

namespace Backend.Tests
{
  [Collection(WSFrameworkRegistryCollection.Name)]
  public class WSSecurityTests
  {
    [Fact]
    public void ProviderGivesThreadPrincipalWithItsRolesClaimsAndImpersonatesTheSystemAccount()
    {
      // RbacAzStoreSettings.AzStore defaults to AzStore.xml in the application base directory.
      string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "AzStore.xml");
      File.WriteAllText(file,
        "<azStore><claims>" +
        "<claim id=\"orders.admin\"><child>orders.read</child><child>orders.write</child></claim>" +
        "<claim id=\"orders.read\" /><claim id=\"orders.write\" />" +
        "</claims><roles>" +
        "<role id=\"Manager\"><claim>orders.admin</claim></role>" +
        "<role id=\"Clerk\"><claim>orders.read</claim></role>" +
        "</roles></azStore>");
      IPrincipal threadPrincipal = Thread.CurrentPrincipal;
      try
      {
        var registry = new ComponentRegistry();
        ComponentRegistryStorage.Instance = registry;
        registry.RegisterComponents(new TypeComponentLoader(typeof(RbacAzStore)));
        registry.RegisterComponents(new TypeComponentLoader(typeof(RbacSecurityProvider)));
        var provider = registry.GetService<IWsSecurityProvider>();
        Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity("alice"), new[] { "Clerk", "Guest" });

        IWsPrincipal alice = provider.CurrentPrincipal;
        Assert.Equal("alice", alice.WsIdentity.Name);
        Assert.Equal(new[] { "Clerk" }, alice.GetRoles());
        Assert.Equal(new[] { "orders.read" }, alice.GetClaims());
        Assert.False(alice.HasClaim("orders.write"));
        alice.CheckClaim("orders.read");

        using (((RbacSecurityProvider)provider).ImpersonateSystemAccount())
        {
          Assert.Equal(Environment.UserDomainName + "\\" + Environment.UserName, provider.CurrentPrincipal.WsIdentity.Name);
        }
        Assert.Equal("alice", provider.CurrentPrincipal.WsIdentity.Name);
      }
      finally
      {
        Thread.CurrentPrincipal = threadPrincipal;
        File.Delete(file);
      }
    }
  }
}
