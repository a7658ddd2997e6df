/*
 * Component repository with only the generic repository members.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SprayCuring.Components;

public interface ISprayCuringComponentRepository : IRepository<SprayCuringComponent, Guid>
{
}
