// Stand-in for the ABP framework, which no registry here serves.
using System.Threading.Tasks;

namespace Volo.Abp.Application.Services;

public interface IReadOnlyAppService<TEntityDto, in TKey, in TGetListInput> : IApplicationService
{
    Task<TEntityDto> GetAsync(TKey id);
}
