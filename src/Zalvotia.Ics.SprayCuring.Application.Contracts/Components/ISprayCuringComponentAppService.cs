/*
 * Read-only component contract with Guid keys and plain paging; IReadOnlyAppService declares
 * GetAsync by id.
 */
using System;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.SprayCuring.Components.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring.Components;

public interface ISprayCuringComponentAppService : IReadOnlyAppService<SprayCuringComponentDto, Guid, PagedAndSortedResultRequestDto>
{
}
