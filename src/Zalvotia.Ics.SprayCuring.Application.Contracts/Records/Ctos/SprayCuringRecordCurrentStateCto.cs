/*
 * Current state of a node as a client id, a node string and a byte.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Records.Ctos;

public class SprayCuringRecordCurrentStateCto
{
    public Guid ClientId { get; set; }
    public string Node { get; set; }
    public byte State { get; set; }
}
