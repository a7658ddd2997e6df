// Stand-in for the ABP framework.
using System;
using System.Collections.Generic;

namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class EtoMappingDictionary : Dictionary<Type, Type>
{
    public void Add<TEntity, TEntityEto>() => this[typeof(TEntity)] = typeof(TEntityEto);
}
