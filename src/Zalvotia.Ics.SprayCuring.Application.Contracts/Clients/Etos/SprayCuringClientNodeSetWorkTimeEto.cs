/*
 * Event data for a node work-time change, with the tenant and node ids.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Etos;

public class SprayCuringClientNodeSetWorkTimeEto
{
    public Guid? TenantId { get; set; }
    public Guid NodeId { get; set; }
    public int WorkTime { get; set; }
    public int WaitTime { get; set; }
}
