/*
 * Two work states; Stop is 0, so it is the default value.
 */
namespace Zalvotia.Ics.SprayCuring.Enums;

public enum SparyCuringClientState
{
    Stop = 0,
    Work = 1
}
