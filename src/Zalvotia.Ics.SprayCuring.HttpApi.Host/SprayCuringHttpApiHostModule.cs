/*
 * Host module that sets up SQLite storage and a Redis cache on top of the application and EF Core
 * modules.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Caching.StackExchangeRedis;
using Volo.Abp.Modularity;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring;

[DependsOn(typeof(SprayCuringApplicationModule), typeof(SprayCuringEntityFrameworkCoreModule))]
public class SprayCuringHttpApiHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // The factory reads the Default connection string from IConfiguration each time the
        // context is resolved.
        context.Services.AddDbContext<SprayCuringDbContext>((provider, options)
            => options.UseSqlite(provider.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        context.Services.AddStackExchangeRedisCache(_ => { });
        // The empty configure delegate above sets nothing, so the Redis options come only from the
        // Redis configuration section bound here.
        context.Services.AddOptions<RedisCacheOptions>().BindConfiguration("Redis");
    }
}
