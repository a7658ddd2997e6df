/*
 * Application service for client nodes, built on ABP's CrudAppService. Paged queries are limited
 * to one client, and the full list is enriched with component names and a cached live state. Each
 * setter follows the same order: check the update permission, load the node, change its fields,
 * save it, then publish a distributed event built from the saved values.
 */
using Zalvotia.Ics.SprayCuring.Components;
using Zalvotia.Ics.SprayCuring.Clients.Ctos;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Zalvotia.Ics.SprayCuring.Clients.Etos;
using Zalvotia.Ics.SprayCuring.Records.Ctos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Caching;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EventBus.Distributed;

namespace Zalvotia.Ics.SprayCuring.Clients
{
    /// <summary>
    /// 客户端节点应用服务
    /// </summary>
    public class SprayCuringClientNodeAppService : CrudAppService<SprayCuringClientNode, SprayCuringClientNodeDto, Guid, SprayCuringClientPagedAndSortedResultRequestDto, CreateUpdateSprayCuringClientNodeDto, CreateUpdateSprayCuringClientNodeDto>, ISprayCuringClientNodeAppService
    {
        /// <summary>
        /// The base class checks these policy names for create, update and delete; every custom
        /// setter below also calls CheckUpdatePolicyAsync, so they all share the Update permission.
        /// </summary>
        protected override string CreatePolicyName { get; set; } = "SprayCuring.SprayCuringClientNode.Create";
        protected override string UpdatePolicyName { get; set; } = "SprayCuring.SprayCuringClientNode.Update";
        protected override string DeletePolicyName { get; set; } = "SprayCuring.SprayCuringClientNode.Delete";

        private readonly IDistributedEventBus _distributedEventBus;
        private readonly IDistributedCache<SprayCuringClientNodeSetWorkStateResultCto> _setWorkStateResultCache;
        /// <summary>
        /// Holds each node's current state under the key "{ClientId}_{Code}" and is only read here,
        /// in GetAllListAsync.
        /// </summary>
        private readonly IDistributedCache<SprayCuringRecordCurrentStateCto> _currentStateCache;
        private readonly ISprayCuringClientRepository _clientRepository;
        private readonly ISprayCuringClientNodeRepository _clientNodeRepository;
        private readonly ISprayCuringComponentAppService _componentService;

        /// <summary>
        /// The node repository is passed to the base, so the base's ReadOnlyRepository and
        /// _clientNodeRepository reach the same store.
        /// </summary>
        public SprayCuringClientNodeAppService(IDistributedEventBus distributedEventBus,
            IDistributedCache<SprayCuringClientNodeSetWorkStateResultCto> setWorkStateResultCache,
            IDistributedCache<SprayCuringRecordCurrentStateCto> currentStateCache,
            ISprayCuringClientRepository clientRepository,
            ISprayCuringClientNodeRepository clientNodeRepository, ISprayCuringComponentAppService componentService) : base(clientNodeRepository)
        {
            _currentStateCache = currentStateCache;
            _distributedEventBus = distributedEventBus;
            _setWorkStateResultCache = setWorkStateResultCache;
            _clientRepository = clientRepository;
            _clientNodeRepository = clientNodeRepository;
            _componentService = componentService;
        }

        /// <summary>
        /// 创建过滤条件
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        protected override async Task<IQueryable<SprayCuringClientNode>> CreateFilteredQueryAsync(SprayCuringClientPagedAndSortedResultRequestDto input)
        {
            // The client filter is added on top of the base query, so a paged request only returns
            // nodes whose ClientId equals input.ClientId.
            return (await base.CreateFilteredQueryAsync(input))
                    .Where(x => x.ClientId == input.ClientId);
        }

        /// <summary>
        /// 获取列表
        /// </summary>
        /// <param name="clientId"></param>
        /// <returns></returns>
        public virtual async Task<ListResultDto<SprayCuringClientNodeDto>> GetAllListAsync(Guid? clientId)
        {
            // When clientId is null, WhereIf adds no filter, and every node visible to the current
            // tenant is returned without paging.
            var query = (await _clientNodeRepository.GetQueryableAsync()).WhereIf(clientId.HasValue, x => x.ClientId == clientId);
            var entities = await _clientNodeRepository.AsyncExecuter.ToListAsync(query);
            // This goes through the overridden mapping below, so component names are filled in
            // here too.
            var dtos = await MapToGetListOutputDtosAsync(entities);
            // ABP's distributed cache scopes keys by the current tenant, so the lookups run under
            // the host context instead of the caller's tenant.
            using (CurrentTenant.Change(null))
            {
                foreach (var dto in dtos)
                {
                    // For example, ClientId abc and Code 3 give the key "abc_3"; each node costs
                    // one cache read.
                    dto.CurrentState = await _currentStateCache.GetAsync($"{dto.ClientId}_{dto.Code}");
                    // A missing cache entry becomes a state of 0 for that client and node, so
                    // CurrentState is never null in the result.
                    dto.CurrentState ??= new SprayCuringRecordCurrentStateCto() { ClientId = dto.ClientId, Node = dto.Code, State = 0 };
                }
            }
            return new ListResultDto<SprayCuringClientNodeDto>(dtos);
        }

        /// <summary>
        /// 获取列表映射
        /// </summary>
        /// <param name="entities"></param>
        /// <returns></returns>
        protected override async Task<List<SprayCuringClientNodeDto>> MapToGetListOutputDtosAsync(List<SprayCuringClientNode> entities)
        {
            var list = await base.MapToGetListOutputDtosAsync(entities);
            foreach (var node in list)
            {
                if (node.ComponentId.HasValue)
                {
                    // Each node with a ComponentId makes its own call to the component service;
                    // nodes without one keep the ComponentName they were mapped with.
                    var component = await _componentService.GetAsync(node.ComponentId.Value);
                    if (component != null)
                    {
                        node.ComponentName = component.Name;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// 设置工作状态
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual async Task SetWorkStateAsync(SprayCuringClientNodeSetWorkStateDto input)
        {
            // The permission check runs before any read, so a denied caller never loads or changes
            // the node.
            await CheckUpdatePolicyAsync();
            // ABP's GetAsync throws when no entity has this id, so nothing below runs for an
            // unknown node.
            var node = await ReadOnlyRepository.GetAsync(input.NodeId);
            node.WorkState = input.State;
            // The node is saved before the event is published, so the device is told a state that
            // is already stored.
            node = await _clientNodeRepository.UpdateAsync(node);
            // The parent client's Code is sent as DeviceNo.
            var entity = await _clientRepository.GetAsync(node.ClientId);
            await _distributedEventBus.PublishAsync(new SprayCuringClientNodeSetWorkStateEto()
            {
                SendIndex = (uint)DateTimeOffset.Now.ToUnixTimeSeconds(),
                DeviceNo = entity.Code,
                Node = Convert.ToByte(node.Code),
                State = input.State
            });
        }

        /// <summary>
        /// 设置时间
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual async Task SetAsync(SprayCuringClientNodeSetWorkTimeDto input)
        {
            await CheckUpdatePolicyAsync();
            var node = await ReadOnlyRepository.GetAsync(input.NodeId);
            node.WorkTime = input.WorkTime;
            node.WaitTime = input.WaitTime;
            node = await _clientNodeRepository.UpdateAsync(node);
            // Unlike the work-state event, this one identifies the node by tenant and node id, and
            // the times come from the saved entity.
            await _distributedEventBus.PublishAsync(new SprayCuringClientNodeSetWorkTimeEto()
            {
                TenantId = node.TenantId,
                NodeId = node.Id,
                WorkTime=node.WorkTime,
                WaitTime=node.WaitTime
            });
        }

        /// <summary>
        /// 设置是否自动计算时间
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual async Task SetIsAutoTimeAsync(SetSprayCuringClientNodeIsAutoTimeDto input)
        {
            await CheckUpdatePolicyAsync();
            var node = await ReadOnlyRepository.GetAsync(input.NodeId);
            node.IsAutoTime = input.IsAutoTime;
            node = await _clientNodeRepository.UpdateAsync(node);
            // The flag is read back from the saved node, so it matches what was stored.
            await _distributedEventBus.PublishAsync(new SprayCuringClientNodeSetIsAutoTimeStateEto()
            {
                TenantId = node.TenantId,
                NodeId = node.Id,
                IsAutoTime = node.IsAutoTime
            });
        }

        /// <summary>
        /// 设置规定
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual async Task SetRuleAsync(Guid id,SprayCuringClientNodeSetRuleInpurtDto input)
        {
            await CheckUpdatePolicyAsync();
            var node = await ReadOnlyRepository.GetAsync(id);
            node.Rule= input.Rule;
            node.RuleTime= input.RuleTime;
            node.RuleCount= input.RuleCount;
            node = await _clientNodeRepository.UpdateAsync(node);
            // The rule values come from the input, which match the fields just assigned and saved.
            await _distributedEventBus.PublishAsync(new SprayCuringClientNodeSetRuleEto()
            {
                TenantId = node.TenantId,
                NodeId = node.Id,
                Rule = input.Rule,
                RuleTime = input.RuleTime,
                RuleCount = input.RuleCount
            });
        }

        /// <summary>
        /// 设置
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual async Task SettingAsync(Guid id, SprayCuringClientNodeSettingInputDto input)
        {
            await CheckUpdatePolicyAsync();
            var node = await ReadOnlyRepository.GetAsync(id);
            // The input is mapped onto the loaded instance, which is changed in place rather than
            // replaced by a new one.
            node = ObjectMapper.Map(input, node);
            node = await _clientNodeRepository.UpdateAsync(node);
            // The event is mapped from the saved entity, so it carries the stored values and not
            // the raw input.
            var eto=ObjectMapper.Map<SprayCuringClientNode,SprayCuringClientNodeSettingEto>(node);
            await _distributedEventBus.PublishAsync(eto);
        }
    }
}
