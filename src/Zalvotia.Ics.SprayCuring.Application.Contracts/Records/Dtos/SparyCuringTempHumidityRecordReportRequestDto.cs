/*
 * Report request naming a device and a begin and end time.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringTempHumidityRecordReportRequestDto
{
    public string DeviceNo { get; set; }
    public DateTime BeginTime { get; set; }
    public DateTime EndTime { get; set; }
}
