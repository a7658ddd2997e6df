/*
 * Paged, sorted list input for auto-time settings, with an optional client filter.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientAutoTimeGetListInput : PagedAndSortedResultRequestDto
{
    public Guid? ClientId { get; set; }
}
