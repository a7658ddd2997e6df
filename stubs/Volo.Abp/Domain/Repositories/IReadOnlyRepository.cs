// Stand-in for the ABP framework.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Linq;

namespace Volo.Abp.Domain.Repositories;

/// <summary>
/// Members here take no cancellation token or includeDetails flag, unlike ABP.
/// </summary>
public interface IReadOnlyRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    AsyncQueryableExecuter AsyncExecuter { get; }

    Task<TEntity> GetAsync(TKey id);

    Task<List<TEntity>> GetListAsync();

    Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

    Task<IQueryable<TEntity>> GetQueryableAsync();

    Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);
}
