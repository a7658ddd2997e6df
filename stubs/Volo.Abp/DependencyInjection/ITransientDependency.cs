// Stand-in for the ABP framework.
namespace Volo.Abp.DependencyInjection;

public interface ITransientDependency
{
}
