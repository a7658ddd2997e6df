/*
 * Checks that reading a client's auto time with none saved returns defaults built from the client,
 * with its name, work time 2, and wait times 1 and 5 of 10, and that this read publishes an
 * auto-time event. It also checks that an update is published, and that filtering by client and
 * deleting by client id work.
 */
using Xunit;
using Zalvotia.Ics.SprayCuring.Clients.Etos;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringClientAutoTimeAppServiceTests : SprayCuringTestBase
{
    [Fact]
    public async Task Get_makes_a_clients_default_auto_time_and_each_save_is_sent()
    {
        var service = GetRequiredService<SprayCuringClientAutoTimeAppService>();
        var clients = GetRequiredService<SprayCuringClientAppService>();
        var client = await clients.CreateAsync(new() { Code = "1001", Name = "North" });

        var autoTime = await service.GetAsync(client.Id);
        Assert.Equal(("North", 2, 10, 10), (autoTime.ClientName, autoTime.WorkTime1, autoTime.WaitTime1, autoTime.WaitTime5));
        Assert.Equal(client.Id, Assert.IsType<SprayCuringClientAutoTimeEto>(Events.Last()).ClientId);

        await service.UpdateAsync(client.Id, new() { WorkTime1 = 4 });
        Assert.Equal(4, Assert.IsType<SprayCuringClientAutoTimeEto>(Events.Last()).WorkTime1);
        await service.CreateAsync(new() { ClientId = (await clients.CreateAsync(new() { Code = "1002" })).Id });
        Assert.Equal(4, Assert.Single((await service.GetListAsync(new() { ClientId = client.Id })).Items).WorkTime1);
        await service.DeleteAsync(client.Id);
        // Deleting the first client's auto time leaves the one made for 1002.
        Assert.Equal(1, (await service.GetListAsync(new())).TotalCount);
    }
}
