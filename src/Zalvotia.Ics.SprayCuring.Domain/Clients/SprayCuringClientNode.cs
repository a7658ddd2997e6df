/*
 * Tenant-scoped node of a client holding its code, name, optional component, work state, work and
 * wait times, auto-time flag and rule values, all freely settable.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;
using Zalvotia.Ics.SprayCuring.Enums;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringClientNode : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public Guid ClientId { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }

    public Guid? ComponentId { get; set; }

    /// <summary>
    /// The enum's 0 value is Stop, so a new node starts stopped until this is set.
    /// </summary>
    public SparyCuringClientState WorkState { get; set; }

    public int WorkTime { get; set; }

    public int WaitTime { get; set; }

    public bool IsAutoTime { get; set; }

    public int Rule { get; set; }

    public int RuleTime { get; set; }

    public int RuleCount { get; set; }
}
