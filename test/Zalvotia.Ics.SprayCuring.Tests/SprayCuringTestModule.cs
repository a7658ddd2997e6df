/*
 * Wires the test services: one in-memory SQLite connection shared by the DbContext, an in-memory
 * distributed cache, and configuration naming UserId as the signed-in user.
 */
using Microsoft.Data.Sqlite;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring;

[DependsOn(typeof(SprayCuringApplicationModule), typeof(SprayCuringEntityFrameworkCoreModule))]
public class SprayCuringTestModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        var connection = new SqliteConnection("Data Source=:memory:");
        // An in-memory SQLite database lives only while a connection is open, so it is opened once
        // here and reused; a fresh connection would see an empty database.
        connection.Open();
        context.Services.AddDbContext<SprayCuringDbContext>(options => options.UseSqlite(connection));
        context.Services.AddDistributedMemoryCache();
        context.Services.AddSingleton<IConfiguration>(
            new ConfigurationBuilder().AddInMemoryCollection([new("CurrentUser:Id", $"{SprayCuringTestBase.UserId}")]).Build());
    }
}
