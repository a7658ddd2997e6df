/*
 * Report row giving one node's total work time.
 */
namespace Zalvotia.Ics.SprayCuring.Records.Dtos;

public class SparyCuringWaterRecordReportDto
{
    public string Node { get; set; }
    public int TotalWorkTime { get; set; }
}
