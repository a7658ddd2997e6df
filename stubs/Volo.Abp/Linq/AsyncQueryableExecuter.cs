// Stand-in for the ABP framework.
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;

namespace Volo.Abp.Linq;

/// <summary>
/// Only ToListAsync here; ABP's executer offers many more async query methods.
/// </summary>
public class AsyncQueryableExecuter
{
    public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable) => queryable.ToListAsync();
}
