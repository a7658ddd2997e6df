using System;

namespace Zalvotia.Ics.SprayCuring.Records.Etos;

public class SparyCuringTempHumidityRecordEto
{
    public string DeviceNo { get; set; }

    public string NodeName { get; set; }

    public string ClientName { get; set; }

    public DateTime RecordTime { get; set; }

    public double Temperature { get; set; }

    public double Humidity { get; set; }
}
