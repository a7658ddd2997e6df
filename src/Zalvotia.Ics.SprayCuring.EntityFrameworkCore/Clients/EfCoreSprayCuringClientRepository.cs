/*
 * EF Core client repository adding a code uniqueness check.
 */
using System;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class EfCoreSprayCuringClientRepository(SprayCuringDbContext dbContext)
    : EfCoreRepository<SprayCuringDbContext, SprayCuringClient, Guid>(dbContext), ISprayCuringClientRepository
{
    /// <summary>
    /// IgnoreQueryFilters drops the context's global filters, so rows they would hide still count;
    /// excluding id lets an update keep its own code and still get true.
    /// </summary>
    public async Task<bool> CheckCodeAsync(Guid id, string code)
        => !await DbSet.IgnoreQueryFilters().AnyAsync(x => x.Code == code && x.Id != id);
}
