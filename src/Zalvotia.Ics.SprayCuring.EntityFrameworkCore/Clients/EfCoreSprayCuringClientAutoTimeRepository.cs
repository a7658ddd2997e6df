/*
 * EF Core repository for auto-time settings over SprayCuringDbContext, adding no members of its
 * own.
 */
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class EfCoreSprayCuringClientAutoTimeRepository(SprayCuringDbContext dbContext)
    : EfCoreRepository<SprayCuringDbContext, SprayCuringClientAutoTime, Guid>(dbContext), ISprayCuringClientAutoTimeRepository;
