// Stand-in for the ABP framework.
namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}
