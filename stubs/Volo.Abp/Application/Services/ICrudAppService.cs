// Stand-in for the ABP framework, which no registry here serves.
namespace Volo.Abp.Application.Services;

public interface ICrudAppService<TEntityDto, in TKey, in TGetListInput, in TCreateInput, in TUpdateInput>
    : IReadOnlyAppService<TEntityDto, TKey, TGetListInput>
{
}
