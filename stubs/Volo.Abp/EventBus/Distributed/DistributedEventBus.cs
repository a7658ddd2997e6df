// Stand-in for the ABP framework.
using System.Collections.Generic;
using System.Text.Json;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Volo.Abp.EventBus.Distributed;

// Stands in for the broker to the device gateway: logs each event and keeps it in Events.
public class DistributedEventBus(ILogger<DistributedEventBus> logger) : IDistributedEventBus
{
    public List<object> Events { get; } = [];

    public Task PublishAsync<TEvent>(TEvent eventData) where TEvent : class
    {
        Events.Add(eventData);
        logger.LogInformation("{EventType} {EventData}", eventData.GetType().Name, JsonSerializer.Serialize(eventData, eventData.GetType()));
        return Task.CompletedTask;
    }
}
