/*
 * Node repository adding one query: GetAllListAsync returns the nodes of one client as a list.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SprayCuring.Clients;

public interface ISprayCuringClientNodeRepository : IRepository<SprayCuringClientNode, Guid>
{
    Task<List<SprayCuringClientNode>> GetAllListAsync(Guid? clientId);
}
