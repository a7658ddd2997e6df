// Stand-in for the ABP framework, which no registry here serves.
using System;

namespace Volo.Abp.Domain.Entities;

public class EntityNotFoundException(Type entityType, object id)
    : Exception($"There is no such an entity. Entity type: {entityType.FullName}, id: {id}");
