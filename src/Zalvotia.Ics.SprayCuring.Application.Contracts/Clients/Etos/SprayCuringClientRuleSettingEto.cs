/*
 * Event data with a device number and three separate lists; nothing in this type keeps their
 * lengths equal.
 */
using System.Collections.Generic;

namespace Zalvotia.Ics.SprayCuring.Clients.Etos;

public class SprayCuringClientRuleSettingEto
{
    public string DeviceNo { get; set; }
    public List<double> Temperatures { get; set; }
    public List<double> WorkTimes { get; set; }
    public List<double> WaitTimes { get; set; }
}
