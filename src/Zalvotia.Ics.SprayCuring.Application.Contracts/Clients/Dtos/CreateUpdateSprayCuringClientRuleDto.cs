/*
 * Rule input with temperature, work time and wait time, all as doubles.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class CreateUpdateSprayCuringClientRuleDto
{
    public double Temperature { get; set; }
    public double WorkTime { get; set; }
    public double WaitTime { get; set; }
}
