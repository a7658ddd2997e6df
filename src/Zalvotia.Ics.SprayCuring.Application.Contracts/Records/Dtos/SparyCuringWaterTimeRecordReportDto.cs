/*
 * Report row pairing a record time with a work time.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringWaterTimeRecordReportDto
{
    public DateTime RecordTime { get; set; }
    public int WorkTime { get; set; }
}
