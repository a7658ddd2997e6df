/*
 * Tenant-scoped rule of a client: a temperature with work and wait times, as doubles.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringClientRule : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public Guid ClientId { get; set; }

    /// <summary>
    /// Navigation to the owning client, alongside the ClientId key.
    /// </summary>
    public SprayCuringClient Client { get; set; }

    public double Temperature { get; set; }

    public double WorkTime { get; set; }

    public double WaitTime { get; set; }
}
