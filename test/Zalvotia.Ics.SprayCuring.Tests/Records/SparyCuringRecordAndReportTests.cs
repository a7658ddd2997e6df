/*
 * Checks record lists, their filters and the reports built from water and temperature-humidity
 * records. The constructor seeds these straight through repositories: client 1001 named North with
 * nodes 1 and 2, four water records and four temperature-humidity records at hour offsets from
 * today's midnight. Tests read them back through the record services or ReportAppService. Most
 * reports ask for today only, so the records at hour 34 show only in the filters and the monthly
 * count.
 */
using Xunit;
using Zalvotia.Ics.SprayCuring.Clients;
using Zalvotia.Ics.SprayCuring.Records.Dtos;
using Zalvotia.Ics.SprayCuring.Reports;

namespace Zalvotia.Ics.SprayCuring.Records;

public class SparyCuringRecordAndReportTests : SprayCuringTestBase
{
    private readonly DateTime _day = DateTime.Today;
    private readonly SprayCuringClient _client;
    private readonly SprayCuringClientNode _node;
    private readonly SparyCuringWaterRecordAppService _water;
    private readonly SparyCuringTempHumidityRecordAppService _tempHumidity;
    private readonly ReportAppService _report;

    public SparyCuringRecordAndReportTests()
    {
        _water = GetRequiredService<SparyCuringWaterRecordAppService>();
        _tempHumidity = GetRequiredService<SparyCuringTempHumidityRecordAppService>();
        _report = GetRequiredService<ReportAppService>();
        _client = GetRequiredService<ISprayCuringClientRepository>().InsertAsync(new() { Code = "1001", Name = "North" }).Result;
        var nodes = GetRequiredService<ISprayCuringClientNodeRepository>();
        _node = nodes.InsertAsync(new() { ClientId = _client.Id, Code = "1", Name = "Valve 1" }).Result;
        nodes.InsertAsync(new() { ClientId = _client.Id, Code = "2", Name = "Valve 2" }).Wait();
        // Hours 8.2 and 8.8 are 08:12 and 08:48, the same clock hour; 34.0 is 10:00 tomorrow.
        foreach (var (node, hours, workTime) in new[] { ("1", 8.2, 30), ("1", 8.8, 20), ("2", 9.3, 60), ("1", 34.0, 5) })
        {
            GetRequiredService<ISparyCuringWaterRecordRepository>().InsertAsync(new()
                { ClientId = _client.Id, DeviceNo = "1001", Node = node, RecordTime = _day.AddHours(hours), WorkTime = workTime }).Wait();
        }
        foreach (var (hours, temperature, humidity) in new[] { (8.1, 20.0, 70.0), (8.3, 24.0, 60.0), (8.6, 22.0, 65.0), (34.0, 30.0, 50.0) })
        {
            GetRequiredService<ISparyCuringTempHumidityRecordRepository>().InsertAsync(new()
                { ClientId = _client.Id, DeviceNo = "1001", RecordTime = _day.AddHours(hours), Temperature = temperature, Humidity = humidity }).Wait();
        }
    }

    [Fact]
    public async Task Spray_records_list_with_names_and_one_blank_current_record_per_node()
    {
        var service = GetRequiredService<SparyCuringRecordAppService>();
        await GetRequiredService<ISparyCuringRecordRepository>().InsertAsync(new(Guid.NewGuid(), null, "1001", _client.Id, _node.Id, null, _day, _day, 600, "1"));

        var record = Assert.Single((await service.GetListAsync(new())).Items);
        Assert.Equal(("North", "Valve 1", 600), (record.ClientName, record.NodeName, record.WorkTime));
        // The current list holds two blank entries with a default Id for this client, one for each
        // of its nodes.
        Assert.Equal(2, (await service.GetCurrentListAsync(new() { ClientId = _client.Id })).Count(x => x.ClientId == _client.Id && x.Id == default));
    }

    [Fact]
    public async Task Water_records_list_with_names_filtered_by_client_node_and_time()
    {
        async Task<long> Count(SparyCuringWaterRecordPagedAndSortedResultRequestDto input) => (await _water.GetListAsync(input)).TotalCount;

        var record = Assert.Single((await _water.GetListAsync(new() { ClientId = _client.Id, NodeCode = "2" })).Items);
        Assert.Equal(("North", "Valve 2"), (record.ClientName, record.NodeName));
        Assert.Equal(0, await Count(new() { ClientId = Guid.NewGuid() }));
        // BeginDate of tomorrow keeps only the 10:00 record, and EndDate of tomorrow keeps today's
        // three and drops it, so this end bound falls at the start of the day named.
        Assert.Equal(1, await Count(new() { BeginDate = _day.AddDays(1) }));
        Assert.Equal(3, await Count(new() { EndDate = _day.AddDays(1) }));
        // From 08:30 to 09:18 takes the 08:48 and 09:18 records; the second sits exactly on
        // EndTime, so that bound is inclusive.
        Assert.Equal(2, await Count(new() { StartTime = _day.AddHours(8.5), EndTime = _day.AddHours(9.3) }));
    }

    [Fact]
    public async Task Water_report_sums_each_nodes_work_time_largest_first()
    {
        var report = await _water.GetReportListAsync(new() { DeviceNo = "1001", BeginTime = _day, EndTime = _day });
        // Today only: node 2 has 60, node 1 has 30 + 20 = 50; its 5 from tomorrow is left out.
        Assert.Equal([("2", 60), ("1", 50)], report.Select(x => (x.Node, x.TotalWorkTime)));
    }

    [Fact]
    public async Task Water_time_report_sums_a_nodes_work_time_by_hour()
    {
        var report = await _water.GetTimeReportListAsync(new() { DeviceNo = "1001", Node = "1", BeginTime = _day, EndTime = _day });
        // Both of node 1's records fall in the 08:00 hour and add to 50; hours without work come
        // back as 0 and are filtered out here.
        Assert.Equal([(_day.AddHours(8), 50)], report.Where(x => x.WorkTime > 0).Select(x => (x.RecordTime, x.WorkTime)));
    }

    [Fact]
    public async Task Water_count_report_counts_the_nodes_that_worked_each_day_of_the_month()
    {
        var report = await _water.GetCountReportListAsync();
        // The month starts one month before today; today counts 2 because nodes 1 and 2 worked,
        // however many records each has, and tomorrow counts 1.
        Assert.Equal(_day.AddMonths(-1), report[0].Day);
        Assert.Equal([(_day, 2), (_day.AddDays(1), 1)], report.Where(x => x.Count > 0).Select(x => (x.Day, x.Count)));
    }

    [Fact]
    public async Task Temp_humidity_records_list_with_names_filtered_by_client_and_time()
    {
        async Task<long> Count(SparyCuringTempHumidityRecordPagedAndSortedResultRequestDto input) => (await _tempHumidity.GetListAsync(input)).TotalCount;

        Assert.Equal("North", (await _tempHumidity.GetListAsync(new() { ClientId = _client.Id })).Items[0].ClientName);
        Assert.Equal(0, await Count(new() { ClientId = Guid.NewGuid() }));
        Assert.Equal(1, await Count(new() { BeginDate = _day.AddDays(1) }));
        // EndDate of today still keeps today's three records, all after midnight, so here the end
        // bound takes in the whole day; 10:00 tomorrow is dropped.
        Assert.Equal(3, await Count(new() { EndDate = _day }));
        // From 08:12 to 08:36 takes the 08:18 and 08:36 records, the second sitting on EndTime.
        Assert.Equal(2, await Count(new() { StartTime = _day.AddHours(8.2), EndTime = _day.AddHours(8.6) }));
    }

    [Fact]
    public async Task Temp_humidity_report_has_highest_temperature_and_lowest_humidity_per_half_hour()
    {
        var report = await _tempHumidity.GetReportListAsync(new() { DeviceNo = "1001", BeginTime = _day, EndTime = _day });
        // The 08:00 half hour holds readings 20/70 and 24/60, giving the highest temperature 24
        // and lowest humidity 60; 08:30 holds only 22/65. Empty half hours read 0 and are filtered
        // out.
        Assert.Equal([(_day.AddHours(8), 24, 60), (_day.AddHours(8.5), 22, 65)], report.Where(x => x.Temperature > 0).Select(x => (x.RecordTime, x.Temperature, x.Humidity)));
    }

    [Fact]
    public async Task Report_of_a_day_lists_every_node_with_its_work_time_largest_first()
    {
        var report = await _report.GetNodeDayTimeReportListAsync(new() { ClientId = _client.Id, BeginTime = _day, EndTime = _day });
        // Same day totals as the water report, asked for by client id and with node names added.
        Assert.Equal([("2", "Valve 2", 60), ("1", "Valve 1", 50)], report.Select(x => (x.Node, x.NodeName, x.WorkTime)));
    }

    [Fact]
    public async Task Report_of_temp_humidity_is_in_half_hour_steps()
    {
        var report = await _report.GetTempHumidityReportListAsync(new() { ClientId = _client.Id, BeginTime = _day, EndTime = _day });
        // Same half-hour figures as the temperature-humidity report, asked for by client id.
        Assert.Equal([(_day.AddHours(8), 24, 60), (_day.AddHours(8.5), 22, 65)], report.Where(x => x.Temperature > 0).Select(x => (x.Time, x.Temperature, x.Humidity)));
    }

    [Fact]
    public async Task Report_of_water_is_one_nodes_work_time_by_hour()
    {
        var report = await _report.GetWaterReportListAsync(new() { ClientId = _client.Id, Node = "1", BeginTime = _day, EndTime = _day });
        // Same hourly sum as the water time report: node 1's 30 and 20 in the 08:00 hour.
        Assert.Equal([(_day.AddHours(8), 50)], report.Where(x => x.WorkTime > 0).Select(x => (x.RecordTime, x.WorkTime)));
    }
}
