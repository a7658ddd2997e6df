/*
 * One reading row for a report: time, temperature and humidity.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringTempHumidityRecordReportDto
{
    public DateTime RecordTime { get; set; }
    public double Temperature { get; set; }
    public double Humidity { get; set; }
}
