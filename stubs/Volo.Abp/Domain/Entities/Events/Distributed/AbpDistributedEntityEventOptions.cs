// Stand-in for the ABP framework.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class AbpDistributedEntityEventOptions
{
    public EntitySelectorList AutoEventSelectors { get; } = [];

    public EtoMappingDictionary EtoMappings { get; } = [];
}
