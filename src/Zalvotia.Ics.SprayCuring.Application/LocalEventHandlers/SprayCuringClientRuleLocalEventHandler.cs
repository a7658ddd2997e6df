/*
 * Turns any change to a client rule into a settings message for that client's device. It reloads
 * every rule sharing the changed rule's client and copies the temperature, work time and wait time
 * of at most five of them into three parallel lists. It then publishes the lists, with the
 * client's code as device number, on the distributed event bus.
 */
using Zalvotia.Ics.SprayCuring.Clients;
using Zalvotia.Ics.SprayCuring.Clients.Etos;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.EventBus;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.ObjectMapping;

namespace Zalvotia.Ics.SprayCuring.LocalEventHandlers
{
    public class SprayCuringClientRuleLocalEventHandler : ILocalEventHandler<EntityChangedEventData<SprayCuringClientRule>>, ITransientDependency
    {
        private readonly IDistributedEventBus _eventBus;
        private readonly ISprayCuringClientRuleRepository _ruleRepository;
        private readonly IObjectMapper<SprayCuringApplicationModule> ObjectMapper;

        public SprayCuringClientRuleLocalEventHandler(
            IDistributedEventBus eventBus,
            ISprayCuringClientRuleRepository ruleRepository,
            IObjectMapper<SprayCuringApplicationModule> objectMapper
            )
        { 
            _eventBus = eventBus;
            _ruleRepository = ruleRepository;
            ObjectMapper = objectMapper;
        }
        public async Task HandleEventAsync(EntityChangedEventData<SprayCuringClientRule> eventData)
        {
            // A rule with an empty client id has no device to address, so no message is published.
            if (eventData.Entity.ClientId == default(Guid)) { return; }
            // The message carries the client's whole rule set, not just the changed rule.
            var rulesList = await _ruleRepository.GetListAsync(f => f.ClientId == eventData.Entity.ClientId);
            var eto = new SprayCuringClientRuleSettingEto();
            eto.Temperatures = new List<double>();
            eto.WorkTimes = new List<double>();
            eto.WaitTimes = new List<double>();
            // The first five rules go in, in returned order; three rules give lists of three, and
            // index i matches across all three lists.
            for (var i =0; i < 5; i++)
            {
                if (rulesList.Count > i)
                {
                    eto.Temperatures.Add(rulesList[i].Temperature);
                    eto.WorkTimes.Add(rulesList[i].WorkTime);
                    eto.WaitTimes.Add(rulesList[i].WaitTime);
                }
            }
            // The rule's Client must already be loaded here to read its code.
            eto.DeviceNo = eventData.Entity.Client.Code;
            await _eventBus.PublishAsync(eto);
        }
    }
}
