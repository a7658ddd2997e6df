/*
 * Multi-tenant aggregate for a temperature-humidity client; a separate type shaped like the spray
 * curing client.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringTempHumidityClient : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public string Code { get; set; }

    public string Name { get; set; }
}
