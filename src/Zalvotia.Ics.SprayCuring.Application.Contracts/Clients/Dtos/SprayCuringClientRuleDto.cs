/*
 * Output shape of a rule: Id, owning client, and temperature, work and wait times as doubles.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientRuleDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    public double Temperature { get; set; }
    public double WorkTime { get; set; }
    public double WaitTime { get; set; }
}
