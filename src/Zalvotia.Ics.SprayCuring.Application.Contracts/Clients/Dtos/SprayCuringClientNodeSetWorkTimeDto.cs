/*
 * Input that sets one node's work and wait times, as ints.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientNodeSetWorkTimeDto
{
    public Guid NodeId { get; set; }
    public int WorkTime { get; set; }
    public int WaitTime { get; set; }
}
