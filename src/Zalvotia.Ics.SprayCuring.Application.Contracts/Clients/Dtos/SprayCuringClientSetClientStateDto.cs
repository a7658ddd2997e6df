/*
 * Input that sets a whole client's state to Stop or Work.
 */
using System;
using Zalvotia.Ics.SprayCuring.Enums;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientSetClientStateDto
{
    public Guid ClientId { get; set; }
    public SparyCuringClientState State { get; set; }
}
