/*
 * Tenant-scoped temperature-humidity reading: client id, device number, time, temperature and
 * humidity, settable with no constructor logic.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SprayCuring.Records;

public class SparyCuringTempHumidityRecord : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public Guid ClientId { get; set; }

    public string DeviceNo { get; set; }

    public DateTime RecordTime { get; set; }

    public double Temperature { get; set; }

    public double Humidity { get; set; }
}
