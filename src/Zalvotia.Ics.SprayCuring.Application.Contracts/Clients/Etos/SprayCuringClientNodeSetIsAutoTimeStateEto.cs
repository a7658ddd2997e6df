/*
 * Event data for a node's auto-time change, carrying the tenant and node ids.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Etos;

public class SprayCuringClientNodeSetIsAutoTimeStateEto
{
    public Guid? TenantId { get; set; }
    public Guid NodeId { get; set; }
    public bool IsAutoTime { get; set; }
}
