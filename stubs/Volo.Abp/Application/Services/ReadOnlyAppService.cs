// Stand-in for the ABP framework.
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public abstract class ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(IReadOnlyRepository<TEntity, TKey> repository)
    : ApplicationService
    where TEntity : Entity<TKey>
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected IReadOnlyRepository<TEntity, TKey> ReadOnlyRepository { get; } = repository;

    protected virtual string GetPolicyName { get; set; }

    protected virtual string GetListPolicyName { get; set; }

    /// <summary>
    /// No GetPolicyName or GetListPolicyName check runs before reading, unlike ABP.
    /// </summary>
    public virtual async Task<TEntityDto> GetAsync(TKey id)
        => await MapToGetOutputDtoAsync(await GetEntityByIdAsync(id));

    public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
    {
        var query = await CreateFilteredQueryAsync(input);
        var totalCount = await query.CountAsync();
        query = query.OrderBy(string.IsNullOrEmpty(input.Sorting) ? "Id" : input.Sorting);
        var entities = await query.Skip(input.SkipCount).Take(input.MaxResultCount).ToListAsync();
        return new PagedResultDto<TEntityDto>(totalCount, await MapToGetListOutputDtosAsync(entities));
    }

    protected virtual async Task<IQueryable<TEntity>> CreateFilteredQueryAsync(TGetListInput input)
        => await ReadOnlyRepository.GetQueryableAsync();

    protected virtual Task<TEntity> GetEntityByIdAsync(TKey id) => ReadOnlyRepository.GetAsync(id);

    protected virtual Task<TEntityDto> MapToGetOutputDtoAsync(TEntity entity)
        => Task.FromResult(ObjectMapper.Map<TEntity, TEntityDto>(entity));

    protected virtual Task<TEntityDto> MapToGetListOutputDtoAsync(TEntity entity) => MapToGetOutputDtoAsync(entity);

    protected virtual async Task<List<TEntityDto>> MapToGetListOutputDtosAsync(List<TEntity> entities)
    {
        var dtos = new List<TEntityDto>();
        foreach (var entity in entities)
        {
            dtos.Add(await MapToGetListOutputDtoAsync(entity));
        }
        return dtos;
    }
}
