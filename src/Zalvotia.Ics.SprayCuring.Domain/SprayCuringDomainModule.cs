/*
 * Root domain module with no configuration; the contracts and EF Core modules depend on it.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.SprayCuring;

public class SprayCuringDomainModule : AbpModule
{
}
