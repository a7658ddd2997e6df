/*
 * Base class for the module's application services that points localization at SprayCuringResource
 * and object mapping at this module's mapper.
 */
using Zalvotia.Ics.SprayCuring.Localization;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring;

public abstract class SprayCuringAppService : ApplicationService
{
    protected SprayCuringAppService()
    {
        LocalizationResource = typeof(SprayCuringResource);
        ObjectMapperContext = typeof(SprayCuringApplicationModule);
    }
}
