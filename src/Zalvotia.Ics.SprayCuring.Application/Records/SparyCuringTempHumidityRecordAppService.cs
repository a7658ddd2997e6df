/*
 * Read-only service for temperature and humidity records that adds filtered listing, client names
 * on list results and a per-device half-hour report. Listing goes through the ABP base class,
 * which builds the query with CreateFilteredQueryAsync and then maps the page with
 * MapToGetListOutputDtosAsync. The report reads the matching rows into memory once and then groups
 * them into 30-minute slots.
 */
using Zalvotia.Ics.SprayCuring.Records.Dtos;
using Zalvotia.Ics.SprayCuring.Clients;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Caching;
using Volo.Abp.Domain.Repositories;
using Zalvotia.Ics.SprayCuring;
using Zalvotia.Ics.SprayCuring.Records;
using Microsoft.AspNetCore.Authorization;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System;

namespace Zalvotia.Ics.SprayCuring.Records
{
    public class SparyCuringTempHumidityRecordAppService : ReadOnlyAppService<SparyCuringTempHumidityRecord, SparyCuringTempHumidityRecordDto, Guid, SparyCuringTempHumidityRecordPagedAndSortedResultRequestDto>, ISparyCuringTempHumidityRecordAppService
    {
        private readonly ISparyCuringTempHumidityRecordRepository _repository;
        private readonly ISprayCuringClientRepository _clientRepository;

        /// <summary>
        /// The single record and the list are checked against the same permission name.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "SprayCuring.SparyCuringTempHumidityRecord";
        protected override string GetListPolicyName { get; set; } = "SprayCuring.SparyCuringTempHumidityRecord";

        public SparyCuringTempHumidityRecordAppService(ISparyCuringTempHumidityRecordRepository repository, ISprayCuringClientRepository clientRepository)
            : base(repository)
        {
            _repository = repository;
            _clientRepository = clientRepository;
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        protected override async Task<IQueryable<SparyCuringTempHumidityRecord>> CreateFilteredQueryAsync(SparyCuringTempHumidityRecordPagedAndSortedResultRequestDto input)
        {
            // A BeginDate or EndDate left at DateTime.MinValue skips its filter. EndDate is
            // compared as less than EndDate plus one day, so an EndDate at midnight takes in that
            // whole day. StartTime and EndTime are inclusive bounds that apply only when they are
            // set.
            return (await base.CreateFilteredQueryAsync(input))
                .WhereIf(input.BeginDate > DateTime.MinValue, x => x.RecordTime >= input.BeginDate)
                    .WhereIf(input.EndDate > DateTime.MinValue, x => x.RecordTime < input.EndDate.AddDays(1))
                    .WhereIf(input.StartTime != null, x => x.RecordTime >= input.StartTime)
                    .WhereIf(input.EndTime != null, x => x.RecordTime <= input.EndTime)
                    .WhereIf(input.ClientId != null, _ => _.ClientId == input.ClientId)   // 委托客户端
;
        }

        /// <summary>
        /// 映射实体到列表输出实体
        /// </summary>
        protected override async Task<List<SparyCuringTempHumidityRecordDto>> MapToGetListOutputDtosAsync(List<SparyCuringTempHumidityRecord> entities)
        {
            var dtos = await base.MapToGetListOutputDtosAsync(entities);
            if(dtos != null && dtos.Count > 0)
            {
                // All clients are loaded once per page rather than once per row. The first client
                // whose Code equals the DTO's DeviceNo supplies the name; a DTO with no match
                // keeps the ClientName it already had.
                var clients = await _clientRepository.GetListAsync();
                foreach (var dto in dtos)
                {
                    var client = clients.FirstOrDefault(x => x.Code == dto.DeviceNo);
                    if(client != null)
                        dto.ClientName = client.Name ;
                }
            }
            return dtos;
        }
        /// <summary>
        /// 获得报表
        /// </summary>
        [Authorize]
        public virtual async Task<List<SparyCuringTempHumidityRecordReportDto>> GetReportListAsync(SparyCuringTempHumidityRecordReportRequestDto input)
        {
            // Uses the same exclusive end-of-day bound as the list filter. ToList runs the query
            // here, so the slot loop below works in memory.
            var items = (await _repository.GetQueryableAsync()).Where(x => x.DeviceNo == input.DeviceNo && x.RecordTime >= input.BeginTime && x.RecordTime < input.EndTime.AddDays(1)).ToList();

            List<SparyCuringTempHumidityRecordReportDto> list = new();

            DateTime tempTime = input.BeginTime;
            // Slots run from BeginTime up to and including EndTime plus one day. With BeginTime
            // and EndTime both at the same midnight, this gives 49 slots, and the last one, at the
            // next midnight, is always empty. If BeginTime is later than EndTime plus one day, the
            // list comes back empty.
            while (tempTime <= input.EndTime.AddDays(1))
            {
                var item = new SparyCuringTempHumidityRecordReportDto();
                item.RecordTime = tempTime;
                // Each window is half-open, so a record exactly on a slot boundary counts in one
                // slot only.
                var tempItems = items.Where(x => x.RecordTime >= tempTime && x.RecordTime < tempTime.AddMinutes(30)).ToList();
                if (tempItems.Count > 0)
                {
                    // Each slot reports the highest temperature and the lowest humidity. A slot
                    // with no records keeps the DTO defaults.
                    item.Temperature = tempItems.Max(x => x.Temperature);
                    item.Humidity = tempItems.Min(x => x.Humidity);
                }
                list.Add(item);
                tempTime = tempTime.AddMinutes(30);
            }

            return list;
        }
    }
}
