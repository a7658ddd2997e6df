/*
 * Drives the client app service over the test base's in-memory database, cache and event bus. It
 * covers client create, update, delete and listing, tenant-scoped and cross-tenant lookups, rule
 * settings, device state and the user's home client. Clients are made through CreateAsync below,
 * which sets the ambient tenant only around that call. Tests that read one tenant's data wrap
 * those reads in ChangeTenant too, and they check both return values and the last published event.
 */
using Microsoft.Extensions.Caching.Distributed;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Caching;
using Volo.Abp.MultiTenancy;
using Xunit;
using Zalvotia.Ics.SprayCuring.Clients.Ctos;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Zalvotia.Ics.SprayCuring.Clients.Etos;
using Zalvotia.Ics.SprayCuring.Enums;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringClientAppServiceTests : SprayCuringTestBase
{
    private readonly SprayCuringClientAppService _service;
    private readonly Guid _tenantId = Guid.NewGuid();

    public SprayCuringClientAppServiceTests() => _service = GetRequiredService<SprayCuringClientAppService>();

    private IDisposable ChangeTenant(Guid? id) => GetRequiredService<ICurrentTenant>().Change(id);

    /// <summary>
    /// The tenant is restored as soon as the task is returned, yet the whole create still runs
    /// under tenantId, because AsyncLocal values flow into an async call as they stood when it was
    /// made. A null tenantId creates the client with no tenant.
    /// </summary>
    private Task<SprayCuringClientDto> CreateAsync(string code, Guid? tenantId = null)
    {
        using (ChangeTenant(tenantId))
        {
            return _service.CreateAsync(new CreateUpdateSprayCuringClientDto { Code = code, Name = code });
        }
    }

    [Fact]
    public async Task Crud_refuses_a_code_that_another_client_has()
    {
        var first = await CreateAsync("1001");
        var second = await CreateAsync("1002");

        // Code 1001 belongs to a client with no tenant, yet creating it under another tenant is
        // still refused, so the code check spans tenants.
        var error = await Assert.ThrowsAsync<UserFriendlyException>(() => CreateAsync("1001", _tenantId));
        Assert.Equal("设备号[1001]被占用", error.Message);
        // Taking another client's code on update is refused, while the next update keeps the
        // client's own code and passes, so the check leaves out the client being changed.
        await Assert.ThrowsAsync<UserFriendlyException>(() => _service.UpdateAsync(second.Id, new() { Code = "1001" }));
        await _service.UpdateAsync(first.Id, new() { Code = "1001", Name = "A" });
        await _service.DeleteAsync(second.Id);

        Assert.Equal("A", (await _service.GetAsync(first.Id)).Name);
        Assert.Equal("A", Assert.Single((await _service.GetListAsync(new PagedAndSortedResultRequestDto())).Items).Name);
    }

    [Fact]
    public async Task Lists_the_current_tenants_clients_or_every_tenants()
    {
        await CreateAsync("1001");
        await CreateAsync("2001", _tenantId);

        // Returns clients of every tenant; codes are sorted so list order does not matter.
        Assert.Equal(["1001", "2001"], (await _service.GetAllTenatListAsync()).Select(x => x.Code).Order());
        using (ChangeTenant(_tenantId))
        {
            Assert.Equal("2001", Assert.Single((await _service.GetAllListAsync()).Items).Code);
            // From the other tenant, lookup by device number still finds the no-tenant client
            // 1001, and an unknown number gives null rather than an exception.
            Assert.Equal("1001", (await _service.GetByDeviceNoAsync("1001")).Code);
            Assert.Null(await _service.GetByDeviceNoAsync("9999"));
        }
    }

    [Fact]
    public async Task Rule_settings_are_stored_and_sent_to_the_device()
    {
        var client = await CreateAsync("1001");

        // A new client reads back five default rows, and the read also publishes a
        // GetSprayCuringClientRuleSettingEto with the device number.
        Assert.Equal([18, 22, 26, 30, 100], (await _service.GetRuleSettingListAsync(client.Id)).Select(x => x.Temperature));
        Assert.Equal("1001", Assert.IsType<GetSprayCuringClientRuleSettingEto>(Events.Last()).DeviceNo);

        await _service.SetRuleSettingListAsync(client.Id, [new() { Temperature = 20 }, new() { Temperature = 25 }]);
        // The second save replaces the first whole, leaving 21 and 27 rather than four rows; its
        // event carries the rows as parallel arrays by position, so index 0 holds 21, 6 and 16.
        await _service.SetRuleSettingListAsync(client.Id, [new() { Temperature = 21, WorkTime = 6, WaitTime = 16 }, new() { Temperature = 27 }]);

        var eto = Assert.IsType<SprayCuringClientRuleSettingEto>(Events.Last());
        Assert.Equal(("1001", 21, 6, 16, 27), (eto.DeviceNo, eto.Temperatures[0], eto.WorkTimes[0], eto.WaitTimes[0], eto.Temperatures[1]));
        Assert.Equal([21, 27], (await _service.GetRuleSettingListAsync(client.Id)).Select(x => x.Temperature));
    }

    [Fact]
    public async Task SetState_is_sent_and_updates_the_cached_device_state()
    {
        var client = await CreateAsync("1001", _tenantId);
        using var tenant = ChangeTenant(_tenantId);
        Assert.Null(await _service.GetCurrentStateAsync(client.Id));
        // Seeds State 0 for device 1001 under the key the service reads; after SetState, Work
        // reads back as 1 and Stop as 0.
        await GetRequiredService<IDistributedCache>().SetStringAsync("c:Zalvotia.Ics.SprayCuring.Clients.Ctos.SprayCuringClientStateCto,k:1001", "{\"State\":0}");

        await _service.SetStateAsync(new() { ClientId = client.Id, State = SparyCuringClientState.Work });
        var eto = Assert.IsType<SprayCuringClientSetStateEto>(Events.Last());
        Assert.Equal(("1001", SparyCuringClientState.Work), (eto.DeviceNo, eto.State));
        Assert.Equal(1, (await _service.GetCurrentStateAsync(client.Id)).State);

        await _service.SetStateAsync(new() { ClientId = client.Id, State = SparyCuringClientState.Stop });
        Assert.Equal(0, (await _service.GetCurrentStateAsync(client.Id)).State);
    }

    [Fact]
    public async Task SetUserHomeClientId_caches_the_users_home_client()
    {
        var client = await CreateAsync("1001");

        Assert.Equal(client.Id, await _service.SetUserHomeClientIdAsync(client.Id));
        // The home client is cached under the signed-in user's id, which the test module sets to
        // UserId.
        Assert.Equal(client.Id, (await GetRequiredService<IDistributedCache<UserHomeStateCto, Guid>>().GetAsync(UserId)).ClientId);
    }
}
