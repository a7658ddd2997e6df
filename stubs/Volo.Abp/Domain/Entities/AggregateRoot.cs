// Stand-in for the ABP framework.
namespace Volo.Abp.Domain.Entities;

public abstract class AggregateRoot<TKey> : Entity<TKey>
{
    protected AggregateRoot()
    {
    }

    protected AggregateRoot(TKey id) : base(id)
    {
    }
}
