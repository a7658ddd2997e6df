// Stand-in for the ABP framework.
namespace Volo.Abp.Domain.Entities.Events;

public class EntityChangedEventData<TEntity>(TEntity entity)
{
    public TEntity Entity { get; } = entity;
}
