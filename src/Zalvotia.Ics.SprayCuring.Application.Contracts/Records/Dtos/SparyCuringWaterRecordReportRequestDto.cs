/*
 * Report request naming a device, a node and a begin and end time.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringWaterRecordReportRequestDto
{
    public string DeviceNo { get; set; }
    public string Node { get; set; }
    public DateTime BeginTime { get; set; }
    public DateTime EndTime { get; set; }
}
