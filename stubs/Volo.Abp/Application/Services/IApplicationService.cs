// Stand-in for the ABP framework, which no registry here serves.
namespace Volo.Abp.Application.Services;

public interface IApplicationService
{
}
