/*
 * One spray record: device number, client, node and optional component ids, begin and end times, a
 * work time and a node code, all tenant-scoped.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SprayCuring.Records;

public class SparyCuringRecord : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public string DeviceNo { get; set; }

    public Guid ClientId { get; set; }

    public Guid NodeId { get; set; }

    public Guid? ComponentId { get; set; }

    public DateTime BeginTime { get; set; }

    public DateTime EndTime { get; set; }

    public int WorkTime { get; set; }

    public string Node { get; set; }

    /// <summary>
    /// The only constructor takes every property; EF Core binds it by matching parameter names to
    /// properties, so keep each name equal to its property.
    /// </summary>
    public SparyCuringRecord(Guid id, Guid? tenantId, string deviceNo, Guid clientId, Guid nodeId, Guid? componentId,
        DateTime beginTime, DateTime endTime, int workTime, string node) : base(id)
    {
        TenantId = tenantId;
        DeviceNo = deviceNo;
        ClientId = clientId;
        NodeId = nodeId;
        ComponentId = componentId;
        BeginTime = beginTime;
        EndTime = endTime;
        // workTime is stored as given, not computed from the begin and end times.
        WorkTime = workTime;
        Node = node;
    }
}
