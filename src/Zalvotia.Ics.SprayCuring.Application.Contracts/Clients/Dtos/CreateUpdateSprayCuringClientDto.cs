/*
 * Input shared by client create and update: a code and a name.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class CreateUpdateSprayCuringClientDto
{
    public string Code { get; set; }
    public string Name { get; set; }
}
