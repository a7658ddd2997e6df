/*
 * Empty event data type for current state; it has no fields.
 */
namespace Zalvotia.Ics.SprayCuring.Records.Etos;

public class SprayCuringRecordCurrentStateEto
{
}
