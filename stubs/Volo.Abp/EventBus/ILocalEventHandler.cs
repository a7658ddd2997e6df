// Stand-in for the ABP framework, which no registry here serves.
using System.Threading.Tasks;

namespace Volo.Abp.EventBus;

public interface ILocalEventHandler<in TEvent>
{
    Task HandleEventAsync(TEvent eventData);
}
