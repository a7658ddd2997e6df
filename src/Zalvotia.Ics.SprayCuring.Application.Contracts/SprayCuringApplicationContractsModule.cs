/*
 * Module for the contracts layer; DependsOn has ABP load SprayCuringDomainModule before it.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SprayCuring;

[DependsOn(typeof(SprayCuringDomainModule))]
public class SprayCuringApplicationContractsModule : AbpModule
{
}
