// Stand-in for the ABP framework.
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Distributed;

namespace Volo.Abp.Caching;

/// <summary>
/// Only get and set here; ABP also offers remove, refresh and get-or-add.
/// </summary>
public interface IDistributedCache<TCacheItem, in TCacheKey> where TCacheItem : class
{
    Task<TCacheItem> GetAsync(TCacheKey key);

    Task SetAsync(TCacheKey key, TCacheItem value, DistributedCacheEntryOptions options = null);
}
