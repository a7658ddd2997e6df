/*
 * Serves create, read, update, delete and list operations for per-client auto-time records through
 * ABP's CrudAppService. Lists can be narrowed to one client. A lookup by id that finds no record
 * treats the id as a client id and inserts a default record for that client. Each DTO returned by
 * a get is given the client's name.
 */
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringClientAutoTimeAppService : CrudAppService<SprayCuringClientAutoTime, SprayCuringClientAutoTimeDto, Guid, SprayCuringClientAutoTimeGetListInput, CreateSprayCuringClientAutoTimeDto, UpdateSprayCuringClientAutoTimeDto>, ISprayCuringClientAutoTimeAppService
{
    private readonly ISprayCuringClientAutoTimeRepository _repository;
    private readonly ISprayCuringClientRepository _clientRepository;

    /// <summary>
    /// Create, update and delete require these permissions; no read policy is set here.
    /// </summary>
    protected override string CreatePolicyName { get; set; } = "SprayCuring.SprayCuringClientAutoTime.Create";
    protected override string UpdatePolicyName { get; set; } = "SprayCuring.SprayCuringClientAutoTime.Update";
    protected override string DeletePolicyName { get; set; } = "SprayCuring.SprayCuringClientAutoTime.Delete";

    public SprayCuringClientAutoTimeAppService(ISprayCuringClientAutoTimeRepository repository, ISprayCuringClientRepository clientRepository)
        : base(repository)
    {
        _repository = repository;
        _clientRepository = clientRepository;
    }

    protected override async Task<IQueryable<SprayCuringClientAutoTime>> CreateFilteredQueryAsync(SprayCuringClientAutoTimeGetListInput input)
    {
        var queryable = await base.CreateFilteredQueryAsync(input);

        // A null ClientId leaves the query unfiltered, so records for every client are returned.
        queryable = queryable.WhereIf(input.ClientId != null, x => x.ClientId == input.ClientId);

        return queryable;
    }

    protected override async Task<SprayCuringClientAutoTime> GetEntityByIdAsync(Guid id)
    {
        var entity = await Repository.FirstOrDefaultAsync(_ => _.Id == id);

        if (entity == null)
        {
            // GetAsync throws when no client has this id, so no record is created for a missing
            // client.
            var client = await _clientRepository.GetAsync(id);
            // The new record takes the client id as its own Id, so later lookups with that id find
            // it instead of inserting again.
            entity = new(id, CurrentTenant.Id, client.Id, 2, 10, 2, 10, 2, 10, 2, 10, 2, 10);
            entity = await Repository.InsertAsync(entity);
        }

        return entity;
    }

    protected override async Task<SprayCuringClientAutoTimeDto> MapToGetOutputDtoAsync(SprayCuringClientAutoTime entity)
    {
        var dto = await base.MapToGetOutputDtoAsync(entity);

        // Each mapped entity costs one more client query.
        var client = await _clientRepository.GetAsync(entity.ClientId);
        dto.ClientName = client.Name;

        return dto;
    }
}
