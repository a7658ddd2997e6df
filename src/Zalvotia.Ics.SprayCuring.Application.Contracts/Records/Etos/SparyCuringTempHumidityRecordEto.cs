/*
 * Event data carrying only a client name and a node name.
 */
namespace Zalvotia.Ics.SprayCuring.Records.Etos;

public class SparyCuringTempHumidityRecordEto
{
    public string ClientName { get; set; }
    public string NodeName { get; set; }
}
