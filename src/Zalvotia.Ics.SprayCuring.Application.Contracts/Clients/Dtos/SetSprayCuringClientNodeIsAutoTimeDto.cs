/*
 * Input that turns auto-time on or off for one node, chosen by id.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SetSprayCuringClientNodeIsAutoTimeDto
{
    public Guid NodeId { get; set; }
    public bool IsAutoTime { get; set; }
}
