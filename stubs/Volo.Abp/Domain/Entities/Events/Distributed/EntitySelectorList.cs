// Stand-in for the ABP framework.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class EntitySelectorList : List<Type>
{
    public void Add<TEntity>() => Add(typeof(TEntity));
}
