/*
 * Empty event data type for rules; it carries no fields.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Etos;

public class SprayCuringClientRuleEto
{
}
