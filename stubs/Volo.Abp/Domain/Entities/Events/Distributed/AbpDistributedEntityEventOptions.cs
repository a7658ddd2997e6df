// Stand-in for the ABP framework, which no registry here serves.
namespace Volo.Abp.Domain.Entities.Events.Distributed;

public class AbpDistributedEntityEventOptions
{
    public EntitySelectorList AutoEventSelectors { get; } = [];

    public EtoMappingDictionary EtoMappings { get; } = [];
}
