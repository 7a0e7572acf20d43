using System;
using System.Collections;
using System.Collections.Generic;
using Weltetra.Component;
using Weltetra.Component.Interfaces;
using Weltetra.WSFramework.Attributes;
using Weltetra.WSFramework.Entity;
using Weltetra.WSFramework.Exceptions;
using Weltetra.WSFramework.Exceptions.Properties.WSApplicationError;
using Weltetra.WSFramework.Exceptions.Properties.WSInfrastructureError;
using Weltetra.WSFramework.Interface;
using Weltetra.WSFramework.Interface.Entity;
using Weltetra.WSFramework.IoC;
using Weltetra.WSFramework.Service;
using Weltetra.WSFramework.Transaction;
using Xunit;

namespace Backend.Tests
{
  public interface ITestOrderName : IMetaInterface
  {
    [Size(20)]
    string Name { get; set; }
  }

  /// <summary>Data entity without a database: the abstract members are not used here.</summary>
  public abstract class TestDataEntity : CommonDataEntityBase
  {
    public override IList<TResult> Select<TResult>(TResult pattern) { throw new NotSupportedException(); }
    public override IEnumerable Select() { throw new NotSupportedException(); }
    public override string Pk { get; set; }
    public override object PrimaryKey { get; set; }
    public override string GetVersionPrefix() { return "T"; }
  }

  public class TestOrder : TestDataEntity, ITestOrderName
  {
    [DbPrimaryKey]
    public long? OrderId { get; set; }
    public string Name { get; set; }
  }

  public class TestOrderLine : TestDataEntity
  {
    [DbForeignKey(typeof(TestOrder), ReferenceProperty = "Order")]
    public long? OrderId { get; set; }
    public TestOrder Order { get; set; }
  }

  /// <summary>
  /// Stand-in for the transaction service (Weltetra.WSFramework.Implementation), which WSTransactionContext resolves once when
  /// its type is first used; nothing here calls it.
  /// </summary>
  [Component("0b6f3f4e-6c1d-4c57-9d4e-3f1f2a7c9e21")]
  public class TestTransactionService : IWSTransactionService, IService
  {
    public void StartService() { }
    public void StopService() { }
    public void Init(object transEnvIn) { throw new NotSupportedException(); }
    public void Done(object transEnvOut) { throw new NotSupportedException(); }
    public void InitServiceContext() { throw new NotSupportedException(); }
    public void UseNewTicket() { throw new NotSupportedException(); }
    public void Commit() { throw new NotSupportedException(); }
    public void Rollback() { throw new NotSupportedException(); }
    public IList<IWSTicket> GetNewTickets(int count, string operationId) { throw new NotSupportedException(); }
  }

  [Collection(WSFrameworkRegistryCollection.Name)]
  public class WSFrameworkCoreTests
  {
    private static readonly IComponentRegistry Registry;

    static WSFrameworkCoreTests()
    {
      // The services look the registry up while they start, so it is stored first.
      var registry = new ComponentRegistry();
      ComponentRegistryStorage.Instance = registry;
      registry.RegisterComponents(new AssemblyComponentLoader(typeof(MetaInfoCacheService).Assembly));
      registry.RegisterComponents(new TypeComponentLoader(typeof(TestTransactionService)));
      Registry = registry;
    }

    [Fact]
    public void MetaInfoCacheServiceStartsInTheRegistryAndDescribesEntities()
    {
      ITypeMetaInfo order = Registry.GetService<IWSMetaInfoCacheService>().GetMetaInfo(typeof(TestOrder));

      Assert.NotNull(order.GetPropertyMetaInfo("OrderId").GetAttribute<DbPrimaryKeyAttribute>());
      Assert.Equal(20, order.GetPropertyMetaInfo("Name").GetAttribute<SizeAttribute>().Size);
      Assert.Null(order.GetPropertyMetaInfo("Name").GetAttribute<DbPrimaryKeyAttribute>());
    }

    [Fact]
    public void FaultProviderTurnsApplicationAndInfrastructureExceptionsIntoFaults()
    {
      WSFrameworkFault app = WSServiceFaultProvider.ConvertExceptionToFault(
        new WSApplicationException(typeof(ErrIntegerRangeException), "Count", "1", "10"));
      WSFrameworkFaultItem appItem = Assert.Single(app.ItemList);
      Assert.True(app.IsClientError);
      Assert.Equal("Weltetra.WSFramework.Exceptions.WSApplicationError.ErrIntegerRangeException", appItem.ErrorCode);
      Assert.Equal(WSFrameworkExceptionTypeEnum.Application, appItem.ExceptionType);
      Assert.Equal(new[] { "Count", "1", "10" }, appItem.Params);

      // Only application and security exceptions keep their own fault; others are wrapped.
      WSFrameworkFault infra = WSServiceFaultProvider.ConvertExceptionToFault(
        new WSInfrastructureException(typeof(ErrNoEntries), "TestOrder"));
      Assert.False(infra.IsClientError);
      Assert.Equal(2, infra.ItemList.Count);
      Assert.Equal("Weltetra.WSFramework.Exceptions.WSApplicationError.ErrGeneralException", infra.ItemList[0].ErrorCode);
      Assert.Equal(WSFrameworkExceptionTypeEnum.Infrastructure, infra.ItemList[1].ExceptionType);
      Assert.Equal("No entries found for type 'TestOrder'", infra.ItemList[1].Message);
    }

    [Fact]
    public void TransactionScopeOrderPutsParentsBeforeChildrenAndInsertsBeforeDeletes()
    {
      // WSTransactionScope.SubmitChanges sorts with exactly this ordering before it persists.
      var order = new TestOrder { SCUDOperation = CUDOperationsEnum.Insert };
      var line = new TestOrderLine { SCUDOperation = CUDOperationsEnum.Insert, Order = order };
      var gone = new TestOrder { SCUDOperation = CUDOperationsEnum.Delete };

      IList<ICommonDataEntityBase> sorted = new PartialOrdering<ICommonDataEntityBase>(new EntityComparer())
        .Sort(new ICommonDataEntityBase[] { gone, line, order });

      Assert.Equal(new ICommonDataEntityBase[] { order, line, gone }, sorted);
    }
  }
}
