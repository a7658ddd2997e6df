/*
 * Paged, sorted water record list input with client, node and date filters.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringWaterRecordPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid? ClientId { get; set; }
    public string NodeCode { get; set; }
    /// <summary>
    /// BeginDate and EndDate default to DateTime.MinValue when not set, while StartTime and EndTime
    /// stay null instead.
    /// </summary>
    public DateTime BeginDate { get; set; }
    public DateTime EndDate { get; set; }
    public DateTime? StartTime { get; set; }
    public DateTime? EndTime { get; set; }
}
