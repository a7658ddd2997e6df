/*
 * Auto-time settings for one client: five numbered work and wait pairs held in a tenant-scoped
 * aggregate. The public constructor sets every property, and the protected empty one lets EF Core
 * create instances when loading rows.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringClientAutoTime : AggregateRoot<Guid>, IMultiTenant
{
    public Guid? TenantId { get; set; }

    public Guid ClientId { get; set; }

    public int WorkTime1 { get; set; }

    public int WaitTime1 { get; set; }

    public int WorkTime2 { get; set; }

    public int WaitTime2 { get; set; }

    public int WorkTime3 { get; set; }

    public int WaitTime3 { get; set; }

    public int WorkTime4 { get; set; }

    public int WaitTime4 { get; set; }

    public int WorkTime5 { get; set; }

    public int WaitTime5 { get; set; }

    protected SprayCuringClientAutoTime()
    {
    }

    /// <summary>
    /// Arguments alternate work then wait for pairs 1 to 5; since all are ints, a swapped pair
    /// still compiles and is stored swapped.
    /// </summary>
    public SprayCuringClientAutoTime(Guid id, Guid? tenantId, Guid clientId, int workTime1, int waitTime1, int workTime2, int waitTime2,
        int workTime3, int waitTime3, int workTime4, int waitTime4, int workTime5, int waitTime5) : base(id)
    {
        TenantId = tenantId;
        ClientId = clientId;
        WorkTime1 = workTime1;
        WaitTime1 = waitTime1;
        WorkTime2 = workTime2;
        WaitTime2 = waitTime2;
        WorkTime3 = workTime3;
        WaitTime3 = waitTime3;
        WorkTime4 = workTime4;
        WaitTime4 = waitTime4;
        WorkTime5 = workTime5;
        WaitTime5 = waitTime5;
    }
}
