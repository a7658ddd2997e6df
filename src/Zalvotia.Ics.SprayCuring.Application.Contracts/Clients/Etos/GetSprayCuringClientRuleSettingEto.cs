/*
 * Event data asking for a device's rule settings by device number.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Etos;

public class GetSprayCuringClientRuleSettingEto
{
    public string DeviceNo { get; set; }
}
