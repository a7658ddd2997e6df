/*
 * Starts the host: it registers the module tree, builds the app, creates the database schema,
 * hands the application assembly to MapAbpAutoApi, then serves requests.
 */
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;
using Zalvotia.Ics.SprayCuring;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddApplication<SprayCuringHttpApiHostModule>();
var app = builder.Build();
// A scope is needed because AddDbContext registers the context as scoped.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<SprayCuringDbContext>().Database.EnsureCreated();
}
app.MapAbpAutoApi(typeof(SprayCuringApplicationModule).Assembly);
app.Run();
