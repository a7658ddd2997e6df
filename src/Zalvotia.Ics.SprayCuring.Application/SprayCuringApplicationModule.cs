/*
 * Registers the module's AutoMapper profiles and publishes distributed entity events for
 * SprayCuringClientAutoTime.
 */
using Zalvotia.Ics.SprayCuring.Clients;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Zalvotia.Ics.SprayCuring.Clients.Etos;
using Volo.Abp.Domain.Entities.Events.Distributed;

namespace Zalvotia.Ics.SprayCuring;

[DependsOn(typeof(SprayCuringDomainModule),  
    typeof(SprayCuringApplicationContractsModule),   
    typeof(AbpDddApplicationModule),  
    typeof(AbpAutoMapperModule)
    )]
public class SprayCuringApplicationModule:AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddAutoMapperObjectMapper<SprayCuringApplicationModule>();
        // With validate: true, every map in this assembly must have each checked member matched or
        // ignored.
        Configure<AbpAutoMapperOptions>(options => { options.AddMaps<SprayCuringApplicationModule>(validate: true); });
        Configure<AbpDistributedEntityEventOptions>(options =>
        {
            // Created, updated and deleted changes of this entity are published as distributed
            // events, with the payload mapped to the Eto.
            options.AutoEventSelectors.Add<SprayCuringClientAutoTime>();
            options.EtoMappings.Add<SprayCuringClientAutoTime, SprayCuringClientAutoTimeEto>();

        });
    }
}
