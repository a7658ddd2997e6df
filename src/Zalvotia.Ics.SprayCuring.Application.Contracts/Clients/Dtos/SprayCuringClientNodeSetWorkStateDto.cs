/*
 * Input that sets one node's work state to Stop or Work.
 */
using System;
using Zalvotia.Ics.SprayCuring.Enums;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientNodeSetWorkStateDto
{
    public Guid NodeId { get; set; }
    public SparyCuringClientState State { get; set; }
}
