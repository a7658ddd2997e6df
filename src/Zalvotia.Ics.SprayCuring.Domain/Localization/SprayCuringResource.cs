/*
 * Has no members, so only the type itself can identify anything.
 */
namespace Zalvotia.Ics.SprayCuring.Localization;

public class SprayCuringResource
{
}
