/*
 * Report row with a node code, its name and its work time.
 */
namespace Zalvotia.Ics.SprayCuring.Reports.Dtos;

public class NodeTimeRecordDto
{
    public string Node { get; set; }
    public string NodeName { get; set; }
    public int WorkTime { get; set; }
}
