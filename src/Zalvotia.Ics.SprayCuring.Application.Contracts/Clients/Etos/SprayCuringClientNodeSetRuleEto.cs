/*
 * Event data for a node rule change, carrying tenant id, node id and the three rule values.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Etos;

public class SprayCuringClientNodeSetRuleEto
{
    public Guid? TenantId { get; set; }
    public Guid NodeId { get; set; }
    public int Rule { get; set; }
    public int RuleTime { get; set; }
    public int RuleCount { get; set; }
}
