/*
 * Code and name input for a temperature-humidity client, shaped like client input.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class CreateUpdateSprayCuringTempHumidityClientDto
{
    public string Code { get; set; }
    public string Name { get; set; }
}
