/*
 * Event data carrying a node's full settings; its fields are those of
 * SprayCuringClientNodeSettingInputDto plus the tenant and node ids.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Etos;

public class SprayCuringClientNodeSettingEto
{
    public Guid? TenantId { get; set; }
    public Guid NodeId { get; set; }
    public int WorkTime { get; set; }
    public int WaitTime { get; set; }
    public bool IsAutoTime { get; set; }
    public int Rule { get; set; }
    public int RuleTime { get; set; }
    public int RuleCount { get; set; }
}
