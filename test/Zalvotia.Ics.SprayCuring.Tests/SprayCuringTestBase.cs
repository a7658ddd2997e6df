/*
 * Gives every test instance its own service provider and scope built from the test module, and
 * creates the schema before the test body runs. It exposes the events the distributed bus
 * recorded, and Dispose releases the scope before the root.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Modularity;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring;

public abstract class SprayCuringTestBase : IDisposable
{
    /// <summary>
    /// Static so the test module can put the same id into configuration as the signed-in user.
    /// </summary>
    public static readonly Guid UserId = Guid.NewGuid();

    private readonly ServiceProvider _root;
    private readonly IServiceScope _scope;

    protected SprayCuringTestBase()
    {
        _root = new ServiceCollection().AddApplication<SprayCuringTestModule>().BuildServiceProvider();
        _scope = _root.CreateScope();
        GetRequiredService<SprayCuringDbContext>().Database.EnsureCreated();
    }

    protected T GetRequiredService<T>() => _scope.ServiceProvider.GetRequiredService<T>();

    protected List<object> Events => ((DistributedEventBus)GetRequiredService<IDistributedEventBus>()).Events;

    public void Dispose()
    {
        _scope.Dispose();
        _root.Dispose();
    }
}
