/*
 * One chart point: time, temperature and humidity.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Reports.Dtos;

public class TempHumidityRecordDto
{
    public DateTime Time { get; set; }
    public double Temperature { get; set; }
    public double Humidity { get; set; }
}
