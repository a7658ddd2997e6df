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
    private const string StateKey = "c:Zalvotia.Ics.SprayCuring.Clients.Ctos.SprayCuringClientStateCto,k:1001";
    private readonly SprayCuringClientAppService _service;
    private readonly Guid _tenantId = Guid.NewGuid();

    public SprayCuringClientAppServiceTests()
    {
        _service = GetRequiredService<SprayCuringClientAppService>();
    }

    private Task<SprayCuringClientDto> CreateAsync(string code, Guid? tenantId = null)
    {
        using (GetRequiredService<ICurrentTenant>().Change(tenantId))
        {
            return _service.CreateAsync(new CreateUpdateSprayCuringClientDto { Code = code, Name = "Client " + code });
        }
    }

    [Fact]
    public async Task Crud_refuses_a_code_that_another_client_has()
    {
        var first = await CreateAsync("1001");
        var second = await CreateAsync("1002");

        var error = await Assert.ThrowsAsync<UserFriendlyException>(() => CreateAsync("1001", _tenantId));
        Assert.Equal("设备号[1001]被占用", error.Message);
        await Assert.ThrowsAsync<UserFriendlyException>(
            () => _service.UpdateAsync(second.Id, new CreateUpdateSprayCuringClientDto { Code = "1001", Name = "B" }));

        await _service.UpdateAsync(first.Id, new CreateUpdateSprayCuringClientDto { Code = "1001", Name = "A2" });
        Assert.Equal("A2", (await _service.GetAsync(first.Id)).Name);
        Assert.Equal(2, (await _service.GetListAsync(new PagedAndSortedResultRequestDto { Sorting = "Code" })).TotalCount);

        await _service.DeleteAsync(second.Id);
        var list = await _service.GetListAsync(new PagedAndSortedResultRequestDto());
        Assert.Equal("A2", Assert.Single(list.Items).Name);
    }

    [Fact]
    public async Task GetAllList_holds_the_current_tenants_clients()
    {
        await CreateAsync("1001");
        await CreateAsync("2001", _tenantId);

        using (GetRequiredService<ICurrentTenant>().Change(_tenantId))
        {
            Assert.Equal("2001", Assert.Single((await _service.GetAllListAsync()).Items).Code);
        }
    }

    [Fact]
    public async Task GetByDeviceNo_finds_a_client_of_any_tenant()
    {
        await CreateAsync("2001", _tenantId);

        Assert.Equal("2001", (await _service.GetByDeviceNoAsync("2001")).Code);
        Assert.Null(await _service.GetByDeviceNoAsync("9999"));
    }

    [Fact]
    public async Task GetAllTenatList_holds_every_tenants_clients()
    {
        await CreateAsync("1001");
        await CreateAsync("2001", _tenantId);

        Assert.Equal(["1001", "2001"], (await _service.GetAllTenatListAsync()).Select(x => x.Code).Order());
    }

    [Fact]
    public async Task Rule_settings_are_stored_and_sent_to_the_device()
    {
        var client = await CreateAsync("1001");

        var defaults = await _service.GetRuleSettingListAsync(client.Id);
        Assert.Equal([18, 22, 26, 30, 100], defaults.Select(x => x.Temperature));
        Assert.Equal("1001", Assert.IsType<GetSprayCuringClientRuleSettingEto>(Events.Last()).DeviceNo);

        await _service.SetRuleSettingListAsync(client.Id, [new() { Temperature = 20, WorkTime = 5, WaitTime = 15 }, new() { Temperature = 25 }]);
        await _service.SetRuleSettingListAsync(client.Id, [new() { Temperature = 21, WorkTime = 6, WaitTime = 16 }, new() { Temperature = 27 }]);

        var eto = Assert.IsType<SprayCuringClientRuleSettingEto>(Events.Last());
        Assert.Equal("1001", eto.DeviceNo);
        Assert.Equal([21, 27], eto.Temperatures);
        Assert.Equal([6, 0], eto.WorkTimes);
        Assert.Equal([16, 0], eto.WaitTimes);
        Assert.Equal([21, 27], (await _service.GetRuleSettingListAsync(client.Id)).Select(x => x.Temperature));
    }

    [Fact]
    public async Task SetState_is_sent_and_updates_the_cached_device_state()
    {
        var client = await CreateAsync("1001", _tenantId);
        await GetRequiredService<IDistributedCache>().SetStringAsync(StateKey, "{\"State\":0}");

        using (GetRequiredService<ICurrentTenant>().Change(_tenantId))
        {
            await _service.SetStateAsync(new SprayCuringClientSetClientStateDto { ClientId = client.Id, State = SparyCuringClientState.Work });
            var eto = Assert.IsType<SprayCuringClientSetStateEto>(Events.Last());
            Assert.Equal(("1001", SparyCuringClientState.Work), (eto.DeviceNo, eto.State));
            Assert.Equal(1, (await _service.GetCurrentStateAsync(client.Id)).State);

            await _service.SetStateAsync(new SprayCuringClientSetClientStateDto { ClientId = client.Id, State = SparyCuringClientState.Stop });
            Assert.Equal(0, (await _service.GetCurrentStateAsync(client.Id)).State);
        }
    }

    [Fact]
    public async Task GetCurrentState_reads_what_the_gateway_cached()
    {
        var client = await CreateAsync("1001");
        Assert.Null(await _service.GetCurrentStateAsync(client.Id));

        await GetRequiredService<IDistributedCache>().SetStringAsync(StateKey, "{\"State\":1}");

        Assert.Equal(1, (await _service.GetCurrentStateAsync(client.Id)).State);
    }

    [Fact]
    public async Task SetUserHomeClientId_caches_the_users_home_client()
    {
        var client = await CreateAsync("1001");

        Assert.Equal(client.Id, await _service.SetUserHomeClientIdAsync(client.Id));

        Assert.Equal(client.Id, (await GetRequiredService<IDistributedCache<UserHomeStateCto, Guid>>().GetAsync(UserId)).ClientId);
    }
}
