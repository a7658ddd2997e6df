/*
 * Empty result type for a node work-state change; it carries no data.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Ctos;

public class SprayCuringClientNodeSetWorkStateResultCto
{
}
