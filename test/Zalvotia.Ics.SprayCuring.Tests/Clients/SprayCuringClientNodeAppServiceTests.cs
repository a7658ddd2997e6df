/*
 * Covers the node service: create, update, delete and per-client listing, the full list joined
 * with cached node state and component name, five device commands that each save a value on the
 * node and publish an event, and the refusal of device commands when no user is signed in. Each
 * test starts from client 1001 with node 7, made in the constructor. Checks on stored values read
 * the entity straight from the repository through GetNodeAsync.
 */
using Microsoft.Extensions.Caching.Distributed;
using Microsoft.Extensions.Configuration;
using Xunit;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Zalvotia.Ics.SprayCuring.Clients.Etos;
using Zalvotia.Ics.SprayCuring.Components;
using Zalvotia.Ics.SprayCuring.Enums;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringClientNodeAppServiceTests : SprayCuringTestBase
{
    private readonly SprayCuringClientNodeAppService _service;
    private readonly SprayCuringClientDto _client;
    private readonly SprayCuringClientNodeDto _node;

    public SprayCuringClientNodeAppServiceTests()
    {
        _service = GetRequiredService<SprayCuringClientNodeAppService>();
        // Constructors cannot await, so the creates block on Result; xUnit runs the constructor
        // again for each test.
        _client = GetRequiredService<SprayCuringClientAppService>().CreateAsync(new() { Code = "1001" }).Result;
        _node = _service.CreateAsync(new() { ClientId = _client.Id, Code = "7" }).Result;
    }

    private Task<SprayCuringClientNode> GetNodeAsync() => GetRequiredService<ISprayCuringClientNodeRepository>().GetAsync(_node.Id);

    [Fact]
    public async Task Crud_lists_one_clients_nodes()
    {
        // A node under a client id that does not exist is accepted, and must not show in the list
        // filtered by the test client.
        await _service.CreateAsync(new() { ClientId = Guid.NewGuid(), Code = "1" });
        var node = await _service.CreateAsync(new() { ClientId = _client.Id, Code = "8" });
        await _service.UpdateAsync(node.Id, new() { ClientId = _client.Id, Code = "8", Name = "Valve 8" });
        await _service.DeleteAsync(_node.Id);

        Assert.Equal("Valve 8", (await _service.GetAsync(node.Id)).Name);
        // Node 7 was deleted and node 1 belongs to another client id, so only 8 remains.
        Assert.Equal("8", Assert.Single((await _service.GetListAsync(new() { ClientId = _client.Id })).Items).Code);
    }

    [Fact]
    public async Task GetAllList_shows_cached_state_and_component_name()
    {
        var component = await GetRequiredService<ISprayCuringComponentRepository>().InsertAsync(new() { Name = "Beam" });
        await _service.CreateAsync(new() { ClientId = _client.Id, Code = "8", ComponentId = component.Id });
        // Node state is cached under the client id and node code joined by an underscore; only
        // node 8 gets an entry.
        await GetRequiredService<IDistributedCache>().SetStringAsync(
            $"c:Zalvotia.Ics.SprayCuring.Records.Ctos.SprayCuringRecordCurrentStateCto,k:{_client.Id}_8", "{\"State\":1}");

        var list = (await _service.GetAllListAsync(_client.Id)).Items.OrderBy(x => x.Code);

        // Node 7, with no cache entry and no component, still has a CurrentState reading State 0
        // and a null name; node 8 shows the seeded state and its component's name.
        Assert.Equal([((byte)0, null), ((byte)1, "Beam")], list.Select(x => (x.CurrentState.State, x.ComponentName)));
    }

    [Fact]
    public async Task SetWorkState_saves_and_sends_it()
    {
        await _service.SetWorkStateAsync(new() { NodeId = _node.Id, State = SparyCuringClientState.Work });

        var eto = Assert.IsType<SprayCuringClientNodeSetWorkStateEto>(Events.Last());
        // The event carries the client's code as DeviceNo and node code "7" as the byte 7.
        Assert.Equal(("1001", (byte)7, SparyCuringClientState.Work), (eto.DeviceNo, eto.Node, eto.State));
        Assert.Equal(SparyCuringClientState.Work, (await GetNodeAsync()).WorkState);
    }

    [Fact]
    public async Task Set_saves_and_sends_the_work_time()
    {
        await _service.SetAsync(new() { NodeId = _node.Id, WorkTime = 3, WaitTime = 9 });

        var eto = Assert.IsType<SprayCuringClientNodeSetWorkTimeEto>(Events.Last());
        // Unlike the work-state event, this one names the node by id, not by device number.
        Assert.Equal((_node.Id, 3, 9), (eto.NodeId, eto.WorkTime, eto.WaitTime));
        Assert.Equal(9, (await GetNodeAsync()).WaitTime);
    }

    [Fact]
    public async Task SetIsAutoTime_saves_and_sends_it()
    {
        await _service.SetIsAutoTimeAsync(new() { NodeId = _node.Id, IsAutoTime = true });

        Assert.True(Assert.IsType<SprayCuringClientNodeSetIsAutoTimeStateEto>(Events.Last()).IsAutoTime);
        Assert.True((await GetNodeAsync()).IsAutoTime);
    }

    [Fact]
    public async Task SetRule_saves_and_sends_it()
    {
        await _service.SetRuleAsync(_node.Id, new() { Rule = 1, RuleTime = 2, RuleCount = 3 });

        var eto = Assert.IsType<SprayCuringClientNodeSetRuleEto>(Events.Last());
        Assert.Equal((_node.Id, 1, 2, 3), (eto.NodeId, eto.Rule, eto.RuleTime, eto.RuleCount));
        Assert.Equal(3, (await GetNodeAsync()).RuleCount);
    }

    [Fact]
    public async Task Setting_saves_and_sends_the_settings()
    {
        await _service.SettingAsync(_node.Id, new() { WorkTime = 4, WaitTime = 8, IsAutoTime = true, RuleCount = 6 });

        var eto = Assert.IsType<SprayCuringClientNodeSettingEto>(Events.Last());
        Assert.Equal((_node.Id, 4, 8, true, 6), (eto.NodeId, eto.WorkTime, eto.WaitTime, eto.IsAutoTime, eto.RuleCount));
        Assert.Equal(8, (await GetNodeAsync()).WaitTime);
    }

    [Fact]
    public async Task Device_settings_are_refused_without_a_signed_in_user()
    {
        var clients = GetRequiredService<SprayCuringClientAppService>();
        // The stub user reads this setting on every access, so clearing it signs the user out for
        // this test's own provider only.
        GetRequiredService<IConfiguration>()["CurrentUser:Id"] = null;

        Func<Task>[] calls = [() => _service.SetWorkStateAsync(new() { NodeId = _node.Id }), () => _service.SetAsync(new() { NodeId = _node.Id }),
            () => _service.SetIsAutoTimeAsync(new() { NodeId = _node.Id }), () => _service.SetRuleAsync(_node.Id, new()), () => _service.SettingAsync(_node.Id, new()),
            () => clients.SetStateAsync(new() { ClientId = _client.Id }), () => clients.SetRuleSettingListAsync(_client.Id, [])];
        foreach (var call in calls)
        {
            await Assert.ThrowsAsync<UnauthorizedAccessException>(call);
        }
        // No event was published, so each of the seven calls, two of them on the client service,
        // is refused before anything is sent.
        Assert.Empty(Events);
    }
}
