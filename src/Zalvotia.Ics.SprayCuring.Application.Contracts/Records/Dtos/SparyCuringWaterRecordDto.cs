/*
 * Output shape of a water record: client id and name, device number, node code and name, record
 * time and work time.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringWaterRecordDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public string ClientName { get; set; }
    public string DeviceNo { get; set; }
    public string Node { get; set; }
    public string NodeName { get; set; }
    public DateTime RecordTime { get; set; }
    public int WorkTime { get; set; }
}
