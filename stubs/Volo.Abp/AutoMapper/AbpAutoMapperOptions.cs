// Stand-in for the ABP framework.
using System.Collections.Generic;
using System.Reflection;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperOptions
{
    public List<Assembly> Assemblies { get; } = [];

    public bool Validate { get; private set; }

    public void AddMaps<TModule>(bool validate = false)
    {
        Assemblies.Add(typeof(TModule).Assembly);
        // Validation here then covers every added assembly, not only this one.
        Validate |= validate;
    }
}
