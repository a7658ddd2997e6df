/*
 * Auto-time CRUD contract; create takes the DTO that adds ClientId, update takes the base DTO
 * without it.
 */
using System;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring.Clients;

public interface ISprayCuringClientAutoTimeAppService : ICrudAppService<SprayCuringClientAutoTimeDto, Guid, SprayCuringClientAutoTimeGetListInput, CreateSprayCuringClientAutoTimeDto, UpdateSprayCuringClientAutoTimeDto>
{
}
