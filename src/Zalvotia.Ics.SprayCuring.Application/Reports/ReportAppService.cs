/*
 * Builds report data for one spray-curing client. Each method loads the client by ClientId, then
 * keeps only records whose DeviceNo equals the client's Code and whose RecordTime is at or after
 * BeginTime and before EndTime plus one day. Valve work time is totalled per node, temperature and
 * humidity are grouped into 30-minute slots, and one node's valve work time is grouped into hourly
 * slots. The four injected repositories are the only state the methods share, so the methods can
 * be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.SprayCuring.Clients;
using Zalvotia.Ics.SprayCuring.Records;
using Zalvotia.Ics.SprayCuring.Records.Dtos;
using Zalvotia.Ics.SprayCuring.Reports.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SprayCuring.Reports;

public class ReportAppService : SprayCuringAppService
{
    private readonly ISparyCuringWaterRecordRepository _waterRepository;
    private readonly ISprayCuringClientRepository _clientRepository;
    private readonly ISprayCuringClientNodeRepository _clientNodeRepository;
    private readonly ISparyCuringTempHumidityRecordRepository _tempHumidityRepository;

    public ReportAppService(ISparyCuringWaterRecordRepository waterRepository, ISprayCuringClientRepository clientRepository, ISprayCuringClientNodeRepository clientNodeRepository, ISparyCuringTempHumidityRecordRepository tempHumidityRepository)
    {
        _waterRepository = waterRepository;
        _clientRepository = clientRepository;
        _clientNodeRepository = clientNodeRepository;
        _tempHumidityRepository = tempHumidityRepository;
    }

    /// <summary>
    /// 单日报表数据
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public virtual async Task<List<NodeTimeRecordDto>> GetNodeDayTimeReportListAsync(
        NodeTimeReportRequestDto input)
    {
        
        //查询当前SprayCuring客户端
        var client = await _clientRepository.GetAsync(input.ClientId);

        // Nodes come from the client's node list, so every node is reported, including nodes that
        // have no valve records in the range.
        var nodes=await _clientNodeRepository.GetAllListAsync(input.ClientId);

        //查询所有的水阀记录
        var query = (await _waterRepository.GetQueryableAsync()).Where(x=>x.DeviceNo == client.Code
                                                                         && x.RecordTime >= input.BeginTime
                                                                         && x.RecordTime < input.EndTime.AddDays(1));

        //按照水阀进行汇总
        var waterList = query.GroupBy(x => x.Node)
            .Select(x => new
            {
                Node = x.Key, WorkTime = x.Sum(x => x.WorkTime)
            })
            .ToList();

        // Each node becomes a row keyed by its Code. WorkTime keeps its default unless a grouped
        // total has the same node value, and totals for node values that match no node are
        // dropped.
        var data = nodes.Select(node =>
            {
                var record = new NodeTimeRecordDto
                {
                    Node = node.Code, 
                    NodeName = node.Name,
                };
                // Grouping gives at most one entry per node value, so FirstOrDefault finds that
                // node's whole total or nothing.
                var water = waterList.FirstOrDefault(x => x.Node == node.Code);
                if (water != null)
                {
                    record.WorkTime = water.WorkTime;
                }
                return record;
            })
            .ToList();
        // Sorting by WorkTime puts the busiest valves first. LINQ's ordering is stable, so nodes
        // with equal time stay in node-list order.
        data = data.OrderByDescending(x=>x.WorkTime).ToList();
        return data;
    }
    
    /// <summary>
    /// 根据查询条件查询温湿度记录
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public virtual async Task<List<TempHumidityRecordDto>> GetTempHumidityReportListAsync(
        NodeTimeReportRequestDto input)
    {
        //查询当前SprayCuring客户端
        var client = await _clientRepository.GetAsync(input.ClientId);

        //查询所有的温湿度记录
        var allList = (await _tempHumidityRepository.GetQueryableAsync()).Where(x=>x.DeviceNo == client.Code
                                                                         && x.RecordTime >= input.BeginTime
                                                                         && x.RecordTime < input.EndTime.AddDays(1)).ToList();

        var data= new List<TempHumidityRecordDto>();
        var tempTime = input.BeginTime;
        // The bound is inclusive, so the slot that starts exactly at EndTime plus one day is also
        // emitted. For BeginTime and EndTime both at the same midnight, slots run from 00:00
        // through the next 00:00, which gives 49 rows.
        while (tempTime <= input.EndTime.AddDays(1))
        {
            var temp = new TempHumidityRecordDto();
            temp.Time = tempTime;

            // Each slot rescans the whole in-memory list for the half-open window from tempTime up
            // to 30 minutes later, so a record on a boundary falls in the later slot.
            var list=allList.Where(x=>x.RecordTime >= tempTime
                                      && x.RecordTime < tempTime.AddMinutes(30)).ToList();
            if (list.Count > 0)
            {
                // A slot reports its highest temperature and its lowest humidity. Slots with no
                // records keep the DTO's default values.
                temp.Temperature =list.Max(x=>x.Temperature);
                temp.Humidity = list.Min(x => x.Humidity);
            }
            data.Add(temp);
            tempTime=tempTime.AddMinutes(30);
        }

        return data;
    }


    /// <summary>
    /// 根据查询条件查询水阀记录
    /// </summary>
    /// <param name="input"></param>
    /// <returns></returns>
    public virtual async Task<List<SparyCuringWaterTimeRecordReportDto>> GetWaterReportListAsync(
        NodeTimeReportRequestDto input)
    {
        //查询当前SprayCuring客户端
        var client = await _clientRepository.GetAsync(input.ClientId);

        //查询所有的水阀记录
        var allList = (await _waterRepository.GetQueryableAsync()).Where(x=>x.DeviceNo == client.Code
                                                                         && x.Node == input.Node
                                                                         && x.RecordTime >= input.BeginTime
                                                                         && x.RecordTime < input.EndTime.AddDays(1)).OrderBy(x=>x.RecordTime).ToList();

        var data= new List<SparyCuringWaterTimeRecordReportDto>();
        var tempTime = input.BeginTime;
        // This uses the same inclusive bound with one-hour steps. A single-day range starting at
        // midnight yields 25 hourly rows.
        while (tempTime <= input.EndTime.AddDays(1))
        {
            var temp = new SparyCuringWaterTimeRecordReportDto();
            temp.RecordTime = tempTime;

            var list=allList.Where(x=>x.RecordTime >= tempTime
                                      && x.RecordTime < tempTime.AddHours(1)).ToList();
            if (list.Count > 0)
            {
                // Work times of all records for this node within the hour are added. For example,
                // records of 10 and 15 give 25, and empty hours keep the default.
                temp.WorkTime =list.Sum(x=>x.WorkTime);
            }
            data.Add(temp);
            tempTime=tempTime.AddHours(1);
        }

        return data;
    }
}
