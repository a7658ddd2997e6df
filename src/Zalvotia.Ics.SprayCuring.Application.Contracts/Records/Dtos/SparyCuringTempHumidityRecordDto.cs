/*
 * Output shape of a temperature-humidity reading: client id and name, device number, record time,
 * temperature and humidity.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringTempHumidityRecordDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public string ClientName { get; set; }
    public string DeviceNo { get; set; }
    public DateTime RecordTime { get; set; }
    public double Temperature { get; set; }
    public double Humidity { get; set; }
}
