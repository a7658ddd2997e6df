/*
 * Output shape of a node, mirroring the SprayCuringClientNode fields and adding two values the
 * entity lacks.
 */
using System;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.SprayCuring.Enums;
using Zalvotia.Ics.SprayCuring.Records.Ctos;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientNodeDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public Guid? ComponentId { get; set; }
    public SparyCuringClientState WorkState { get; set; }
    public int WorkTime { get; set; }
    public int WaitTime { get; set; }
    public bool IsAutoTime { get; set; }
    public int Rule { get; set; }
    public int RuleTime { get; set; }
    public int RuleCount { get; set; }
    /// <summary>
    /// CurrentState and ComponentName have no matching property on the node entity, so mapping from
    /// a node leaves them to be set separately.
    /// </summary>
    public SprayCuringRecordCurrentStateCto CurrentState { get; set; }
    public string ComponentName { get; set; }
}
