// Stand-in for the ABP framework, which no registry here serves.
namespace Volo.Abp.Caching;

public interface IDistributedCache<TCacheItem> : IDistributedCache<TCacheItem, string> where TCacheItem : class
{
}
