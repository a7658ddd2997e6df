using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SprayCuring.Clients;

public interface ISprayCuringClientRepository : IRepository<SprayCuringClient, Guid>
{
    // True when no client but id has the code, in any tenant.
    Task<bool> CheckCodeAsync(Guid id, string code);
}
