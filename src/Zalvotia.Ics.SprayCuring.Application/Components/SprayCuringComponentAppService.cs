/*
 * Read-only queries over spray-curing components: the full list, a single item by id, and a sorted
 * page. Each result is mapped to SprayCuringComponentDto through ObjectMapper.
 */
using Zalvotia.Ics.SprayCuring.Components.Dtos;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Dynamic.Core;

using Volo.Abp.Application.Services;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Components
{
    public class SprayCuringComponentAppService : SprayCuringAppService
        , ISprayCuringComponentAppService
    {
        private readonly ISprayCuringComponentRepository _repository;

        public SprayCuringComponentAppService(ISprayCuringComponentRepository repository)
        {
            _repository = repository;
        }

        public virtual async Task<ListResultDto<SprayCuringComponentDto>> GetAllListAsync()
        {
            // Loads every component visible through the repository's default filters and maps the
            // whole list in one call.
            var list = ObjectMapper.Map<List<SprayCuringComponent>, List<SprayCuringComponentDto>>(await _repository.GetListAsync());
            
            return new ListResultDto<SprayCuringComponentDto>(list);
        }
        public async Task<SprayCuringComponentDto> GetAsync(Guid id)
        {
            // FirstOrDefaultAsync yields null when no component has that id, and that result goes
            // to the mapper unchanged.
            var component = await _repository.FirstOrDefaultAsync(x => x.Id == id);
            return ObjectMapper.Map<SprayCuringComponent, SprayCuringComponentDto>(component);
        }
        public async Task<PagedResultDto<SprayCuringComponentDto>> GetListAsync(PagedAndSortedResultRequestDto input)
        {
            var query = await _repository.GetQueryableAsync();
            // Sorting is a System.Linq.Dynamic.Core string that falls back to "Name" when null or
            // empty. For example, SkipCount 20 with MaxResultCount 10 returns items 21 to 30 in
            // that order.
            var items = query.OrderBy(input.Sorting.IsNullOrEmpty() ? "Name" : input.Sorting).Skip(input.SkipCount).Take(input.MaxResultCount).ToList();
            // TotalCount is counted over the whole unpaged query, so it reports all components
            // rather than just the page.
            return new PagedResultDto<SprayCuringComponentDto>(query.Count(), ObjectMapper.Map<List<SprayCuringComponent>, List<SprayCuringComponentDto>>(items));
        }
    }
}
