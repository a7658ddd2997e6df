// Stand-in for the ABP framework.
namespace Volo.Abp.ObjectMapping;

public interface IObjectMapper<TContext> : IObjectMapper
{
}
