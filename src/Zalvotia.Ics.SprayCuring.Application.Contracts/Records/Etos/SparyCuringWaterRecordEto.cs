using System;

namespace Zalvotia.Ics.SprayCuring.Records.Etos;

public class SparyCuringWaterRecordEto
{
    public string DeviceNo { get; set; }

    public string Node { get; set; }

    public string NodeName { get; set; }

    public string ClientName { get; set; }

    public DateTime RecordTime { get; set; }

    public int WorkTime { get; set; }
}
