/*
 * Full node settings input without a node id: times, auto-time flag and rule values in one call.
 */
namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientNodeSettingInputDto
{
    public int WorkTime { get; set; }
    public int WaitTime { get; set; }
    public bool IsAutoTime { get; set; }
    public int Rule { get; set; }
    public int RuleTime { get; set; }
    public int RuleCount { get; set; }
}
