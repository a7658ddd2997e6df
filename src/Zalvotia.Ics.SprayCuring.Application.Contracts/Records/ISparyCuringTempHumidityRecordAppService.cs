/*
 * Read-only temperature-humidity record contract with Guid keys and its own paged list input type.
 */
using System;
using Zalvotia.Ics.SprayCuring.Records.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring.Records;

public interface ISparyCuringTempHumidityRecordAppService : IReadOnlyAppService<SparyCuringTempHumidityRecordDto, Guid, SparyCuringTempHumidityRecordPagedAndSortedResultRequestDto>
{
}
