/*
 * Event data that sets a device's state, numbered by an unsigned SendIndex.
 */
using Zalvotia.Ics.SprayCuring.Enums;

namespace Zalvotia.Ics.SprayCuring.Clients.Etos;

public class SprayCuringClientSetStateEto
{
    public uint SendIndex { get; set; }
    public string DeviceNo { get; set; }
    public SparyCuringClientState State { get; set; }
}
