/*
 * Create and update input for a node: its client, code, name and optional component.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class CreateUpdateSprayCuringClientNodeDto
{
    public Guid ClientId { get; set; }
    public string Code { get; set; }
    public string Name { get; set; }
    public Guid? ComponentId { get; set; }
}
