/*
 * Serves permission-checked, read-only queries over spray-curing water records and builds reports
 * from them. Paged listing runs through the base class: CreateFilteredQueryAsync narrows the query
 * by the optional request filters, then MapToGetListOutputDtosAsync adds display names from client
 * and node lists loaded in full. The report methods skip the base pipeline and query the
 * repository directly, giving per-node work-time totals, hourly work time for one node, and a
 * daily count of active nodes over about the past month.
 */
using Zalvotia.Ics.SprayCuring.Clients;
using Zalvotia.Ics.SprayCuring.Records.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring.Records
{
    public class SparyCuringWaterRecordAppService : ReadOnlyAppService<SparyCuringWaterRecord
        , SparyCuringWaterRecordDto
        , Guid
        , SparyCuringWaterRecordPagedAndSortedResultRequestDto>
         , ISparyCuringWaterRecordAppService
    {
        private readonly ISparyCuringWaterRecordRepository _repository;
        private readonly ISprayCuringClientRepository _clientRepository;
        private readonly ISprayCuringClientNodeRepository _clientNodeRepository;
        /// <summary>
        /// The same policy guards both single-record and list reads.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "SprayCuring.SparyCuringWaterRecord";
        protected override string GetListPolicyName { get; set; } = "SprayCuring.SparyCuringWaterRecord";

        public SparyCuringWaterRecordAppService(ISparyCuringWaterRecordRepository repository
            , ISprayCuringClientRepository sprayCuringClientRepository
            , ISprayCuringClientNodeRepository clientNodeRepository
            , ISprayCuringClientRepository clientRepository) : base(repository)
        {
            this._repository = repository;
            this._clientNodeRepository = clientNodeRepository;
            this._clientRepository = clientRepository;
        }

        /// <summary>
        /// Client and node lists are each loaded once per call and then searched in memory for
        /// every dto, not queried per row. A client matches when its Code equals the record's
        /// DeviceNo, a node when its Code equals the record's Node. With no matching node, NodeName
        /// falls back to the raw node code. With no matching client, ClientName keeps whatever
        /// mapping set. An empty or null page skips both loads.
        /// </summary>
        protected override async Task<List<SparyCuringWaterRecordDto>> MapToGetListOutputDtosAsync(List<SparyCuringWaterRecord> entities)
        {
            var dtos = await base.MapToGetListOutputDtosAsync(entities);
            if (dtos != null && dtos.Count > 0)
            {
                var sprayClientList = await _clientRepository.GetListAsync();
                var sprayClientNodeList = await _clientNodeRepository.GetListAsync();
                foreach (var dto in dtos)
                {
                    var client = sprayClientList.FirstOrDefault(x => x.Code == dto.DeviceNo);
                    if (client != null)
                    {
                        dto.ClientName = client.Name;
                    }
                    var clientNode = sprayClientNodeList.FirstOrDefault(x => x.Code == dto.Node);
                    if (clientNode != null)
                    {
                        dto.NodeName = clientNode.Name;
                    }
                    else
                    {
                        dto.NodeName = dto.Node;
                    }
                }
            }
            return dtos;
        }

        /// <summary>
        /// Each filter applies only when its input is set, and a DateTime at its default MinValue
        /// counts as unset. BeginDate/EndDate form a half-open range with the end excluded, while
        /// StartTime/EndTime include both ends. When both pairs are given, each record must pass
        /// both.
        /// </summary>
        protected override async Task<IQueryable<SparyCuringWaterRecord>> CreateFilteredQueryAsync(SparyCuringWaterRecordPagedAndSortedResultRequestDto input)
        {
            var queryable = (await base.CreateFilteredQueryAsync(input))
                .WhereIf(input.ClientId.HasValue, x => x.ClientId == input.ClientId)
                .WhereIf(!input.NodeCode.IsNullOrEmpty(), x => x.Node == input.NodeCode)
                .WhereIf(input.BeginDate > DateTime.MinValue, x => x.RecordTime >= input.BeginDate)
                .WhereIf(input.EndDate > DateTime.MinValue, x => x.RecordTime < input.EndDate)
                .WhereIf(input.StartTime.HasValue, x => x.RecordTime >= input.StartTime)
                .WhereIf(input.EndTime.HasValue, x => x.RecordTime <= input.EndTime);
            return queryable;
        }
        public virtual async Task<List<SparyCuringWaterRecordReportDto>> GetReportListAsync(SparyCuringWaterRecordReportRequestDto input)
        {
            var query = await _repository.GetQueryableAsync();
            // Adding one day to EndTime makes the end day inclusive: with both times at midnight
            // of the same day, records from that whole day are counted. Groups are ordered by
            // summed work time, largest first.
            return query.Where(x => x.DeviceNo == input.DeviceNo && x.RecordTime >= input.BeginTime && x.RecordTime < input.EndTime.AddDays(1))
                            .GroupBy(x => x.Node)
                            .Select(g => new SparyCuringWaterRecordReportDto
                            {
                                Node = g.Key,
                                TotalWorkTime = g.Sum(x => x.WorkTime)
                            })
                            .OrderByDescending(x => x.TotalWorkTime)
                            .ToList();
        }

        public virtual async Task<List<SparyCuringWaterTimeRecordReportDto>> GetTimeReportListAsync(SparyCuringWaterRecordReportRequestDto input)
        {
            var query = await _repository.GetQueryableAsync();
            // The records are loaded once and then bucketed in memory below, so every hourly
            // bucket rescans this list.
            var list = query.Where(x => x.DeviceNo == input.DeviceNo && x.Node == input.Node && x.RecordTime >= input.BeginTime && x.RecordTime < input.EndTime.AddDays(1))
                .OrderBy(x => x.RecordTime)
                .ToList();
            List<SparyCuringWaterTimeRecordReportDto> res = new List<SparyCuringWaterTimeRecordReportDto>();
            DateTime tempTime = input.BeginTime;
            // The loop also emits the bucket starting exactly at EndTime plus one day, so one day
            // at midnight yields 25 entries. The query above excludes that last hour, so its
            // WorkTime stays at the default. Empty hours are still emitted with the default
            // WorkTime, which gives a gapless hourly series.
            while (tempTime <= input.EndTime.AddDays(1))
            {
                var item = new SparyCuringWaterTimeRecordReportDto();
                item.RecordTime = tempTime;
                var temp = list.Where(x => x.RecordTime >= tempTime && x.RecordTime < tempTime.AddHours(1))
                        .ToList();
                if (temp.Count > 0)
                {
                    item.WorkTime = temp.Sum(x => x.WorkTime);
                }
                res.Add(item);
                tempTime = tempTime.AddHours(1);
            }
            return res;
        }

        public virtual async Task<List<SparyCuringWaterTimeRecordCountReportDto>> GetCountReportListAsync()
        {

            // Days run from one month before today up to tomorrow, both included, one entry per
            // day, and each day triggers its own database query.
            var beginTime = DateTime.Today.AddMonths(-1);
            var endTime = DateTime.Today.AddDays(1);
            List<SparyCuringWaterTimeRecordCountReportDto> res = new List<SparyCuringWaterTimeRecordCountReportDto>();
            DateTime tempTime = beginTime;
            while (tempTime <= endTime)
            {
                var item = new SparyCuringWaterTimeRecordCountReportDto();
                item.Day = tempTime;
                item.Count = await GetRecordCountAsync(tempTime);
                res.Add(item);
                tempTime = tempTime.AddDays(1);
            }
            return res;
        }

        private async Task<int> GetRecordCountAsync(DateTime day)
        {
            var query = await _repository.GetQueryableAsync();
            // This counts distinct nodes with positive work time on the given day, not the number
            // of records.
            return query.Where(x => x.RecordTime >= day && x.RecordTime < day.AddDays(1) && x.WorkTime > 0)
                            .GroupBy(x => x.Node).Count();
        }
    }
}
