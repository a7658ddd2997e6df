/*
 * Starts the real web host in memory with its database in a fresh temporary SQLite file and a
 * random tenant in the __tenant header. It then checks over HTTP that a second client with code
 * 1001 is refused with 403 and the occupied-code message, and that getting an unknown id gives
 * 404.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

namespace Zalvotia.Ics.SprayCuring;

public class SprayCuringHttpApiHostTests
{
    [Fact]
    public async Task Serves_the_app_services_per_tenant()
    {
        using var factory = new WebApplicationFactory<Program>().WithWebHostBuilder(
            builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.GetTempFileName()}"));
        var client = factory.CreateClient();
        client.DefaultRequestHeaders.Add("__tenant", Guid.NewGuid().ToString());

        await client.PostAsJsonAsync("/api/app/spray-curing-client/create", new { code = "1001", name = "A" });
        var refused = await client.PostAsJsonAsync("/api/app/spray-curing-client/create", new { code = "1001", name = "B" });
        var missing = await client.PostAsync($"/api/app/spray-curing-client/get?id={Guid.NewGuid()}", null);

        Assert.Equal(HttpStatusCode.Forbidden, refused.StatusCode);
        Assert.Contains("设备号[1001]被占用", await refused.Content.ReadAsStringAsync());
        Assert.Equal(HttpStatusCode.NotFound, missing.StatusCode);
    }
}
