/*
 * Paged, sorted node list input; ClientId is a plain Guid, not nullable like the other list
 * filters.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientPagedAndSortedResultRequestDto : PagedAndSortedResultRequestDto
{
    public Guid ClientId { get; set; }
}
