using System;

namespace Zalvotia.Ics.SprayCuring.Records.Etos;

public class SprayCuringRecordCurrentStateEto
{
    public Guid ClientId { get; set; }
    public string Node { get; set; }
    public byte State { get; set; }
}
