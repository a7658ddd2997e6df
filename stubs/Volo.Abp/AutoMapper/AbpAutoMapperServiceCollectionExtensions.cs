// Stand-in for the ABP framework.
using AutoMapper;
using Microsoft.Extensions.Options;
using Volo.Abp.AutoMapper;
using Volo.Abp.ObjectMapping;

namespace Microsoft.Extensions.DependencyInjection;

public static class AbpAutoMapperServiceCollectionExtensions
{
    public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
    {
        services.AddSingleton<IMapper>(provider =>
        {
            var options = provider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
            var configuration = new MapperConfiguration(c => c.AddMaps(options.Assemblies));
            if (options.Validate)
            {
                configuration.AssertConfigurationIsValid();
            }
            return configuration.CreateMapper();
        });
        services.AddSingleton<IObjectMapper<TContext>, AutoMapperObjectMapper<TContext>>();
        services.AddSingleton<IObjectMapper>(provider => provider.GetRequiredService<IObjectMapper<TContext>>());
        return services;
    }
}
