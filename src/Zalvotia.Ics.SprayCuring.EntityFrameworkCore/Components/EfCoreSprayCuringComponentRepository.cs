/*
 * EF Core repository for components over SprayCuringDbContext, adding no members of its own.
 */
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring.Components;

public class EfCoreSprayCuringComponentRepository(SprayCuringDbContext dbContext)
    : EfCoreRepository<SprayCuringDbContext, SprayCuringComponent, Guid>(dbContext), ISprayCuringComponentRepository;
