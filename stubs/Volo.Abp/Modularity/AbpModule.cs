// Stand-in for the ABP framework.
using System;
using Microsoft.Extensions.DependencyInjection;

namespace Volo.Abp.Modularity;

public abstract class AbpModule
{
    private ServiceConfigurationContext _context;

    /// <summary>
    /// Only this lifecycle hook exists here; ABP also has pre, post and initialization hooks.
    /// </summary>
    public virtual void ConfigureServices(ServiceConfigurationContext context)
    {
    }

    internal void ConfigureServicesOnce(ServiceConfigurationContext context)
    {
        _context = context;
        ConfigureServices(context);
    }

    protected void Configure<TOptions>(Action<TOptions> configureOptions) where TOptions : class
        => _context.Services.Configure(configureOptions);
}
