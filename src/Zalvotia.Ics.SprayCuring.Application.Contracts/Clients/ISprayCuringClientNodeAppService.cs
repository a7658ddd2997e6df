/*
 * Node CRUD contract; listing uses the request type whose ClientId is required, and create and
 * update share one input.
 */
using System;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring.Clients;

public interface ISprayCuringClientNodeAppService : ICrudAppService<SprayCuringClientNodeDto, Guid, SprayCuringClientPagedAndSortedResultRequestDto, CreateUpdateSprayCuringClientNodeDto, CreateUpdateSprayCuringClientNodeDto>
{
}
