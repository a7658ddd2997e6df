// Stand-in for the ABP framework.
using System;

namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException(Type entityType, object id)
    : Exception($"There is no {entityType.Name} with id {id}");
