// Stand-in for the ABP framework, which no registry here serves.
using System;

namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException(Type entityType, object id)
    : Exception($"There is no {entityType.Name} with id {id}");
