/*
 * Event data for a water record carrying only client and node names.
 */
namespace Zalvotia.Ics.SprayCuring.Records.Etos;

public class SparyCuringWaterRecordEto
{
    public string ClientName { get; set; }
    public string NodeName { get; set; }
}
