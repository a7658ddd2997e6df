// Stand-in for the ABP framework.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.Modularity;

public static class AbpModuleServiceCollectionExtensions
{
    public static IServiceCollection AddApplication<TStartupModule>(this IServiceCollection services)
        where TStartupModule : AbpModule
    {
        var context = new ServiceConfigurationContext(services);
        foreach (var moduleType in SortByDependency(typeof(TStartupModule), new List<Type>()))
        {
            foreach (var type in moduleType.Assembly.GetTypes().Where(t => t.IsClass && !t.IsAbstract && !t.IsGenericTypeDefinition && typeof(ITransientDependency).IsAssignableFrom(t)))
            {
                services.AddTransient(type, provider =>
                {
                    var service = ActivatorUtilities.CreateInstance(provider, type);
                    (service as ApplicationService)?.ServiceProvider = provider;
                    return service;
                });
                // Every interface is exposed here; by convention ABP exposes only interfaces whose
                // name, without the I, ends the class name.
                foreach (var serviceType in type.GetInterfaces())
                {
                    services.AddTransient(serviceType, provider => provider.GetRequiredService(type));
                }
            }
            ((AbpModule)Activator.CreateInstance(moduleType)).ConfigureServicesOnce(context);
        }
        return services;
    }

    private static List<Type> SortByDependency(Type moduleType, List<Type> sorted)
    {
        if (sorted.Contains(moduleType))
        {
            return sorted;
        }
        foreach (var dependency in moduleType.GetCustomAttributes<DependsOnAttribute>().SelectMany(a => a.DependedTypes))
        {
            SortByDependency(dependency, sorted);
        }
        sorted.Add(moduleType);
        return sorted;
    }
}
