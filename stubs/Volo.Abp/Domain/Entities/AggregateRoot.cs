// Stand-in for the ABP framework, which no registry here serves.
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
