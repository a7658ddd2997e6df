/*
 * Serves read-only queries over spray curing records and maps them to DTOs carrying client and
 * node names. Paged lists pass through the overridden mapping, which loads every client and node
 * and copies matching names onto each DTO by id. A second query builds one placeholder record per
 * node of a requested client and maps those directly with the base mapping.
 */
using System;
using Zalvotia.Ics.SprayCuring.Clients;
using Zalvotia.Ics.SprayCuring.Records.Dtos;
using Microsoft.AspNetCore.Authorization;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Services;

namespace Zalvotia.Ics.SprayCuring.Records;

public class SparyCuringRecordAppService : ReadOnlyAppService<
      SparyCuringRecord,
      SparyCuringRecordDto,
      Guid,
      SparyCuringRecordPagedAndSortedResultRequestDto
    >, ISparyCuringRecordAppService
{
    private readonly ISparyCuringRecordRepository _repository;
    private readonly ISprayCuringClientRepository _clientRepository;
    private readonly ISprayCuringClientNodeRepository _clientNodeRepository;

    /// <summary>
    /// The ABP base service checks both single-record and list reads against this same permission
    /// name.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "SprayCuring.SparyCuringRecord";
    protected override string GetListPolicyName { get; set; } = "SprayCuring.SparyCuringRecord";

    public SparyCuringRecordAppService(ISparyCuringRecordRepository repository, ISprayCuringClientRepository clientRepository, ISprayCuringClientNodeRepository clientNodeRepository) : base(repository)
    {
        _repository = repository;
        _clientRepository = clientRepository;
        _clientNodeRepository = clientNodeRepository;
    }

    /// <summary>
    /// Clients and nodes are loaded once per page, then matched by id in memory.
    /// </summary>
    protected override async Task<List<SparyCuringRecordDto>> MapToGetListOutputDtosAsync(List<SparyCuringRecord> entities)
    {
        var clients = await _clientRepository.GetListAsync();
        var nodes = await _clientNodeRepository.GetListAsync();

        var dtos = await base.MapToGetListOutputDtosAsync(entities);
        foreach (var dto in dtos)
        {
            // If no client has the id, FirstOrDefault returns null and ClientName keeps whatever
            // the base mapping set.
            var client = clients.FirstOrDefault(x => x.Id == dto.ClientId);
            if (client != null)
            {
                dto.ClientName = client.Name;
            }

            var node = nodes.FirstOrDefault(x => x.Id == dto.NodeId);
            if (node != null)
            {
                dto.NodeName = node.Name;
            }
        }

        return dtos;
    }

    public virtual async Task<List<SparyCuringRecordDto>> GetCurrentListAsync(SparyCuringRecordPagedAndSortedResultRequestDto input)
    {
        // Only input.ClientId is used here, so the paging and sorting fields in input have no
        // effect on this query.
        var list = await _clientNodeRepository.GetAllListAsync(input.ClientId);
        // Each node becomes an unsaved record that sets only ClientId and NodeId; the other fields
        // are empty guids, empty strings, DateTime.MinValue and zero, so three nodes give three
        // such records.
        var nodes = list.Select(node => new SparyCuringRecord
        (
            Guid.Empty,
            Guid.Empty,
            "",
            Guid.Empty,
            Guid.Empty,
            Guid.Empty,
            DateTime.MinValue,
            DateTime.MinValue,
            0,
            ""
        )
        {
            ClientId = node.ClientId,
            NodeId = node.Id
        });

        // This calls the base mapping rather than the override above, so ClientName and NodeName
        // are not looked up.
        return await base.MapToGetListOutputDtosAsync(nodes.ToList());
    }
}
