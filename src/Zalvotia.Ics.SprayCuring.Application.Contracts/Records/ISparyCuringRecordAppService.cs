/*
 * Read-only record contract: record DTO out, Guid keys, and a list input with an optional
 * ClientId.
 */
using System;
using Zalvotia.Ics.SprayCuring.Records.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring.Records;

public interface ISparyCuringRecordAppService : IReadOnlyAppService<SparyCuringRecordDto, Guid, SparyCuringRecordPagedAndSortedResultRequestDto>
{
}
