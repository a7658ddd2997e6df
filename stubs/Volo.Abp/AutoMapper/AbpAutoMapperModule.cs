// Stand-in for the ABP framework, which no registry here serves.
using Volo.Abp.Modularity;

namespace Volo.Abp.AutoMapper;

public class AbpAutoMapperModule : AbpModule
{
}
