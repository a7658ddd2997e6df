/*
 * Output shape of a spray record: device number, client and node ids with their names, optional
 * component, begin and end times, work time and node code.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringRecordDto : EntityDto<Guid>
{
    public string DeviceNo { get; set; }
    public Guid ClientId { get; set; }
    public string ClientName { get; set; }
    public Guid NodeId { get; set; }
    public string NodeName { get; set; }
    public Guid? ComponentId { get; set; }
    public DateTime BeginTime { get; set; }
    public DateTime EndTime { get; set; }
    public int WorkTime { get; set; }
    public string Node { get; set; }
}
