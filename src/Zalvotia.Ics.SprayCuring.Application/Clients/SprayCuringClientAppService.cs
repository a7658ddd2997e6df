/*
 * Manages spray-curing client records through the ABP CRUD base, adding device-code checks,
 * lookups across tenants, rule settings, remote state changes and a per-user home client. A
 * client's Code is the device number. That value links the client to distributed events and to
 * entries in the state cache. Rule settings are stored as separate rows keyed by ClientId, and
 * each save replaces the whole set. A state change is sent out as an event and is also written to
 * a host-level cache, but only when that cache already holds an entry for the device.
 */
using Zalvotia.Ics.SprayCuring.Clients.Ctos;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;
using Zalvotia.Ics.SprayCuring.Clients.Etos;
using Zalvotia.Ics.SprayCuring.Enums;
using Zalvotia.Ics.SprayCuring.Records;
using Zalvotia.Ics.SprayCuring.Records.Ctos;
using System;
using System.Collections.Generic;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using System.Linq;
using Volo.Abp.Domain.Repositories;
using System.Threading.Tasks;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.Caching;
using Microsoft.Extensions.Caching.Distributed;
using Volo.Abp.Users;
using Volo.Abp.Data;
using Volo.Abp.MultiTenancy;

namespace Zalvotia.Ics.SprayCuring.Clients
{
    public class SprayCuringClientAppService : CrudAppService<
            SprayCuringClient, //The SprayCuringClient entity
            SprayCuringClientDto, //Used to show SprayCuringClients
            Guid, //Primary key of the SprayCuringClient entity
            PagedAndSortedResultRequestDto, //Used for paging/sorting
            CreateUpdateSprayCuringClientDto,
            CreateUpdateSprayCuringClientDto> //Used to create/update a SprayCuringClient
        , ISprayCuringClientAppService //implement the ICrudAppService
    {
        readonly IDataFilter _dataFilter;
        readonly IDistributedEventBus _distributedEventBus;
        /// <summary>
        /// Cache keyed by user id that holds the home client chosen by each user.
        /// </summary>
        readonly IDistributedCache<UserHomeStateCto, Guid> _userHomeStateCache;
        /// <summary>
        /// Device state cache keyed by the client's Code string. It is always read and written
        /// under the host tenant.
        /// </summary>
        readonly IDistributedCache<SprayCuringClientStateCto> _clientStateCache;
        readonly ISprayCuringClientRepository _repository;
        readonly ISprayCuringClientNodeRepository _nodeRepository;
        readonly ISprayCuringClientRuleRepository _ruleRepository;

        /// <summary>
        /// The CRUD base checks these policies before create, update and delete.
        /// SetRuleSettingListAsync and SetStateAsync also reuse the Update policy through
        /// CheckUpdatePolicyAsync.
        /// </summary>
        protected override string CreatePolicyName { get; set; } = "SprayCuring.SprayCuringClient.Create";
        protected override string UpdatePolicyName { get; set; } = "SprayCuring.SprayCuringClient.Update";
        protected override string DeletePolicyName { get; set; } = "SprayCuring.SprayCuringClient.Delete";

        public SprayCuringClientAppService(
            IDataFilter dataFilter,
            IDistributedEventBus distributedEventBus,
            IDistributedCache<UserHomeStateCto, Guid> userHomeStateCache,
            IDistributedCache<SprayCuringClientStateCto> clientStateCache,
            ISprayCuringClientRepository repository,
            ISprayCuringClientNodeRepository nodeRepository,
            ISprayCuringClientRuleRepository ruleRepository)
        : base(repository)
        {
            _dataFilter = dataFilter;
            _distributedEventBus = distributedEventBus;
            _userHomeStateCache = userHomeStateCache;
            _clientStateCache = clientStateCache;
            _repository = repository;
            _nodeRepository = nodeRepository;
            _ruleRepository = ruleRepository;
        }
        public override async Task<SprayCuringClientDto> CreateAsync(CreateUpdateSprayCuringClientDto input)
        {
            // On create, the id argument is default (Guid.Empty); on update it is the record's own
            // id. A false result throws a UserFriendlyException naming the requested code before
            // the base CRUD logic runs.
            if (!await _repository.CheckCodeAsync(default,input.Code))
            {
                throw new UserFriendlyException($"设备号[{input.Code}]被占用");
            }
            return await base.CreateAsync(input);
        }
        public override async Task<SprayCuringClientDto> UpdateAsync(Guid id, CreateUpdateSprayCuringClientDto input)
        {
            if (!await _repository.CheckCodeAsync(id, input.Code))
            {
                throw new UserFriendlyException($"设备号[{input.Code}]被占用");
            }
            return await base.UpdateAsync(id, input);
        }

        /// <summary>
        /// 获取租户下所有客户端
        /// </summary>
        /// <returns></returns>
        public virtual async Task<ListResultDto<SprayCuringClientDto>> GetAllListAsync()
        {
            // Repository data filters stay on, so only the current tenant's clients are returned.
            var list = await _repository.GetListAsync();
            return new ListResultDto<SprayCuringClientDto>(
                await MapToGetListOutputDtosAsync(list)
                );
        }

        /// <summary>
        /// 通过设备号获取客户端
        /// </summary>
        /// <param name="deviceNo"></param>
        /// <returns></returns>
        public virtual async Task<SprayCuringClientDto> GetByDeviceNoAsync(string deviceNo)
        {
            // Turning off the IMultiTenant filter makes the Code match run across every tenant.
            // The first match is returned, or null when none matches, and the filter comes back on
            // when the using block ends.
            using (_dataFilter.Disable<IMultiTenant>())
            {
                var client = (await _repository.GetQueryableAsync()).FirstOrDefault(x => x.Code == deviceNo);
                if (client == null)
                {
                    return null;
                }
                return await MapToGetListOutputDtoAsync(client);
            }
        }
        /// <summary>
        /// 获取所有租户的客户端
        /// </summary>
        /// <returns></returns>
        public virtual async Task<List<SprayCuringClientDto>> GetAllTenatListAsync()
        {
            // Same idea as GetAllListAsync, but with the tenant filter off, so clients of all
            // tenants are listed.
            using (_dataFilter.Disable<IMultiTenant>())
            {
                var list = await _repository.GetListAsync();
                return await MapToGetListOutputDtosAsync(list);
            }
        }



        public virtual async Task<List<SprayCuringClientRuleDto>> GetRuleSettingListAsync(Guid clientId)
        {
            var client = await _repository.GetAsync(clientId);
            // The event carrying the device code is published before the stored rules are read.
            // The method does not wait for any reply and answers from the repository alone.
            await _distributedEventBus.PublishAsync(new GetSprayCuringClientRuleSettingEto { DeviceNo = client.Code });
            var rules = await _ruleRepository.GetListAsync(x => x.ClientId == clientId);
            if (rules.Count > 0)
            {
                return ObjectMapper.Map<List<SprayCuringClientRule>, List<SprayCuringClientRuleDto>>(rules);
            }
            // When no rules are stored, five default rows are built in memory: temperatures 18,
            // 22, 26, 30 and 100, each with WorkTime 10 and WaitTime 30. These rows are not saved
            // and have no ClientId.
            return new[] { 18, 22, 26, 30, 100  }.Select(
                item => new SprayCuringClientRuleDto
                {
                    Temperature = item,
                    WorkTime = 10,
                    WaitTime = 30,
                }).ToList();
        }

        public virtual async Task<List<SprayCuringClientRuleDto>> SetRuleSettingListAsync(Guid clientId, List<CreateUpdateSprayCuringClientRuleDto> input)
        {
            // GetAsync fails for an unknown id, so nothing is deleted when the client does not
            // exist.
            await CheckUpdatePolicyAsync();
            var client = await _repository.GetAsync(clientId);
            // Every existing rule for the client is deleted before the input is inserted, so the
            // stored set ends up equal to the input. An empty list leaves no rules, and later
            // reads then return the defaults.
            foreach (var rule in await _ruleRepository.GetListAsync(x => x.ClientId == clientId))
            {
                await _ruleRepository.DeleteAsync(rule);
            }
            foreach (var rule in ObjectMapper.Map<List<CreateUpdateSprayCuringClientRuleDto>, List<SprayCuringClientRule>>(input))
            {
                // Each mapped rule gets the clientId argument, replacing whatever ClientId the
                // mapping produced.
                rule.ClientId = clientId;
                await _ruleRepository.InsertAsync(rule);
            }

            // The result is built from the input, not from the inserted entities, so it carries
            // only ClientId, Temperature, WorkTime and WaitTime.
            return input.Select(item => new SprayCuringClientRuleDto
            {
                ClientId = clientId,
                Temperature = item.Temperature,
                WorkTime = item.WorkTime,
                WaitTime = item.WaitTime,
            }).ToList();
        }



        public virtual async Task SetStateAsync(SprayCuringClientSetClientStateDto input)
        {
            await CheckUpdatePolicyAsync();
            var client = await _repository.GetAsync(input.ClientId);

            // Seconds since the Unix epoch, cast to uint, serve as the send index. Two calls
            // within the same second get the same value.
            var sendIndex = (uint)DateTimeOffset.Now.ToUnixTimeSeconds();
            await _distributedEventBus.PublishAsync(new SprayCuringClientSetStateEto
            {
                SendIndex = sendIndex,
                DeviceNo = client.Code,
                State = input.State,
            });

            // Switching to the host tenant means the cache entry for a device Code is read and
            // written in the host scope instead of the caller's tenant scope.
            using (CurrentTenant.Change(null))
            {
                var ccs = await _clientStateCache.GetAsync(client.Code);
                if (ccs != null)
                {
                    // Work maps to 1 and every other state maps to 0. A missing cache entry is not
                    // created, so only existing entries change.
                    ccs.State = (byte)(input.State == SparyCuringClientState.Work ? 1 : 0);
                    await _clientStateCache.SetAsync(client.Code, ccs);
                }
            }
        }

        public virtual async Task<SprayCuringClientStateCto> GetCurrentStateAsync(Guid clientId)
        {
            var client = await _repository.GetAsync(clientId);
            using (CurrentTenant.Change(null))
            {
                // Returns null when the host-scope cache holds no entry for the device code.
                return await _clientStateCache.GetAsync(client.Code);
            }

        }


        public virtual async Task<Guid> SetUserHomeClientIdAsync(Guid clientId)
        {
            // CurrentUser.Id.Value throws InvalidOperationException when Id is null, so the caller
            // must be an authenticated user.
            var userHomeState = await _userHomeStateCache.GetAsync(CurrentUser.Id.Value);
            if (userHomeState == null)
            {
                userHomeState = new UserHomeStateCto();
                userHomeState.UserId = CurrentUser.Id.Value;
            }
            userHomeState.ClientId = clientId;
            // The entry expires 3600 days after each write, so every call restarts that period.
            await _userHomeStateCache.SetAsync(
                userHomeState.UserId,
                userHomeState,
                new DistributedCacheEntryOptions { AbsoluteExpirationRelativeToNow = TimeSpan.FromDays(3600), }
                );

            // Returns the given id unchanged; it is not checked against the client repository.
            return clientId;
        }
    }
}
