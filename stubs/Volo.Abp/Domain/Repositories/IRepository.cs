// Stand-in for the ABP framework.
using System.Threading.Tasks;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> : IReadOnlyRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    /// <summary>
    /// No autoSave flag here; ABP's write methods take one.
    /// </summary>
    Task<TEntity> InsertAsync(TEntity entity);

    Task<TEntity> UpdateAsync(TEntity entity);

    Task DeleteAsync(TEntity entity);
}
