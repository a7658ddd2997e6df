/*
 * Module for the EF Core layer; DependsOn has ABP load the domain module first.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

[DependsOn(typeof(SprayCuringDomainModule))]
public class SprayCuringEntityFrameworkCoreModule : AbpModule
{
}
