/*
 * Report request naming a client, a node and a begin and end time.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Reports.Dtos;

public class NodeTimeReportRequestDto
{
    public Guid ClientId { get; set; }
    public string Node { get; set; }
    public DateTime BeginTime { get; set; }
    public DateTime EndTime { get; set; }
}
