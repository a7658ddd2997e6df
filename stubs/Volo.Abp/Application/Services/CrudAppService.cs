// Stand-in for the ABP framework.
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>(IRepository<TEntity, TKey> repository)
    : ReadOnlyAppService<TEntity, TEntityDto, TKey, TGetListInput>(repository)
    where TEntity : Entity<TKey>
    where TGetListInput : PagedAndSortedResultRequestDto
{
    protected IRepository<TEntity, TKey> Repository { get; } = repository;

    protected virtual string CreatePolicyName { get; set; }

    protected virtual string UpdatePolicyName { get; set; }

    protected virtual string DeletePolicyName { get; set; }

    /// <summary>
    /// Only requires a signed-in user; ABP authorizes UpdatePolicyName instead.
    /// </summary>
    protected virtual Task CheckUpdatePolicyAsync()
        => CurrentUser.Id != null ? Task.CompletedTask : throw new UnauthorizedAccessException(UpdatePolicyName);

    /// <summary>
    /// Create, update and delete here skip the policy checks that ABP runs first.
    /// </summary>
    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        var entity = await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input));
        return await MapToGetOutputDtoAsync(entity);
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        var entity = await GetEntityByIdAsync(id);
        ObjectMapper.Map(input, entity);
        return await MapToGetOutputDtoAsync(await Repository.UpdateAsync(entity));
    }

    public virtual async Task DeleteAsync(TKey id) => await Repository.DeleteAsync(await Repository.GetAsync(id));
}
