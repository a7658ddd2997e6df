/*
 * Carries a client state as one raw byte, not as the SparyCuringClientState enum.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Ctos;

public class SprayCuringClientStateCto
{
    public byte State { get; set; }
}
