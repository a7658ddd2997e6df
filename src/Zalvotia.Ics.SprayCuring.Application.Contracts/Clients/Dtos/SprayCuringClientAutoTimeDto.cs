/*
 * Output shape of an auto-time setting: Id from EntityDto, the client id and name, and five
 * numbered work and wait pairs as ints.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientAutoTimeDto : EntityDto<Guid>
{
    public Guid ClientId { get; set; }
    /// <summary>
    /// ClientName has no counterpart on the SprayCuringClientAutoTime entity, so mapping from it
    /// leaves this to be set separately.
    /// </summary>
    public string ClientName { get; set; }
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
}
