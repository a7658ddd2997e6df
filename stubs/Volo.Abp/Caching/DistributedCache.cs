// Stand-in for the ABP framework.
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.Caching.Distributed;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Caching;

public class DistributedCache<TCacheItem, TCacheKey>(IDistributedCache cache, ICurrentTenant currentTenant)
    : IDistributedCache<TCacheItem, TCacheKey> where TCacheItem : class
{
    public async Task<TCacheItem> GetAsync(TCacheKey key)
    {
        var value = await cache.GetAsync(NormalizeKey(key));
        return value == null ? null : JsonSerializer.Deserialize<TCacheItem>(value);
    }

    public Task SetAsync(TCacheKey key, TCacheItem value, DistributedCacheEntryOptions options = null)
        => cache.SetAsync(NormalizeKey(key), JsonSerializer.SerializeToUtf8Bytes(value), options ?? new DistributedCacheEntryOptions());

    private string NormalizeKey(TCacheKey key)
        => (currentTenant.Id == null ? "" : $"t:{currentTenant.Id},") + $"c:{typeof(TCacheItem).FullName},k:{key}";
}
