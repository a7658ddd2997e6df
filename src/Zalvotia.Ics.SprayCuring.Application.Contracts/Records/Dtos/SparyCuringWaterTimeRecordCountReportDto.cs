/*
 * Report row giving a count for one day.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringWaterTimeRecordCountReportDto
{
    public DateTime Day { get; set; }
    public int Count { get; set; }
}
