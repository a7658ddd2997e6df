// Stand-in for the ABP framework.
using System;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.DependencyInjection;
using Volo.Abp.MultiTenancy;
using Volo.Abp.ObjectMapping;
using Volo.Abp.Users;

namespace Volo.Abp.Application.Services;

public abstract class ApplicationService : IApplicationService, ITransientDependency
{
    public IServiceProvider ServiceProvider { get; set; }

    protected Type LocalizationResource { get; set; }

    protected Type ObjectMapperContext { get; set; }

    /// <summary>
    /// ObjectMapperContext is ignored here; ABP uses it to resolve IObjectMapper&lt;TContext&gt;
    /// when it is set.
    /// </summary>
    protected IObjectMapper ObjectMapper => ServiceProvider.GetRequiredService<IObjectMapper>();

    protected ICurrentTenant CurrentTenant => ServiceProvider.GetRequiredService<ICurrentTenant>();

    protected ICurrentUser CurrentUser => ServiceProvider.GetRequiredService<ICurrentUser>();
}
