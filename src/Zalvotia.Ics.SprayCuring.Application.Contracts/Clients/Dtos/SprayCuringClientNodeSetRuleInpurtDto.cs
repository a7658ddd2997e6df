/*
 * Input that sets a node's rule, rule time and rule count.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientNodeSetRuleInpurtDto
{
    public int Rule { get; set; }
    public int RuleTime { get; set; }
    public int RuleCount { get; set; }
}
