// Stand-in for the ABP framework.
using Microsoft.Extensions.Caching.Distributed;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.Caching;

public class DistributedCache<TCacheItem>(IDistributedCache cache, ICurrentTenant currentTenant)
    : DistributedCache<TCacheItem, string>(cache, currentTenant), IDistributedCache<TCacheItem> where TCacheItem : class;
