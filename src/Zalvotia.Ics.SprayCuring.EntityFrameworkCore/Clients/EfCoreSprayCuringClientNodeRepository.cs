/*
 * EF Core node repository that adds a list query filtered by client.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class EfCoreSprayCuringClientNodeRepository(SprayCuringDbContext dbContext)
    : EfCoreRepository<SprayCuringDbContext, SprayCuringClientNode, Guid>(dbContext), ISprayCuringClientNodeRepository
{
    /// <summary>
    /// A null clientId matches no node, because ClientId on the entity is a non-nullable Guid.
    /// </summary>
    public Task<List<SprayCuringClientNode>> GetAllListAsync(Guid? clientId) => GetListAsync(x => x.ClientId == clientId);
}
