/*
 * EF Core repository for rules over SprayCuringDbContext, adding no members of its own.
 */
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class EfCoreSprayCuringClientRuleRepository(SprayCuringDbContext dbContext)
    : EfCoreRepository<SprayCuringDbContext, SprayCuringClientRule, Guid>(dbContext), ISprayCuringClientRuleRepository;
