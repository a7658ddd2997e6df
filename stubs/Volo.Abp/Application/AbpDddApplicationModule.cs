// Stand-in for the ABP framework.
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Caching;
using Volo.Abp.Data;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Modularity;
using Volo.Abp.MultiTenancy;
using Volo.Abp.Users;

namespace Volo.Abp.Application;

public class AbpDddApplicationModule : AbpModule
{
    /// <summary>
    /// ABP registers these services in other modules that this one depends on, not in its own
    /// ConfigureServices.
    /// </summary>
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddLogging();
        context.Services.AddSingleton<ICurrentTenant, CurrentTenant>();
        context.Services.AddSingleton<ICurrentUser, CurrentUser>();
        context.Services.AddSingleton<IDataFilter, DataFilter>();
        context.Services.AddSingleton<IDistributedEventBus, DistributedEventBus>();
        context.Services.AddSingleton(typeof(IDistributedCache<>), typeof(DistributedCache<>));
        context.Services.AddSingleton(typeof(IDistributedCache<,>), typeof(DistributedCache<,>));
    }
}
