/*
 * Client CRUD contract: SprayCuringClientDto out, Guid keys, unfiltered paging, and one DTO for
 * both create and update.
 */
using System;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring.Clients;

public interface ISprayCuringClientAppService : ICrudAppService<SprayCuringClientDto, Guid, PagedAndSortedResultRequestDto, CreateUpdateSprayCuringClientDto, CreateUpdateSprayCuringClientDto>
{
}
