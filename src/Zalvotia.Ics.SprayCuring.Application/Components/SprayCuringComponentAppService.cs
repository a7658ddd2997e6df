using Zalvotia.Ics.SprayCuring.Components.Dtos;
using System;
using System.Threading.Tasks;
using System.Collections.Generic;

using Volo.Abp.Application.Services;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Components
{
    public class SprayCuringComponentAppService : SprayCuringAppService
        , ISprayCuringComponentAppService
    {
        public virtual async Task<ListResultDto<SprayCuringComponentDto>> GetAllListAsync()
        {
            var List = new List<SprayCuringComponentDto>();
            
            return new ListResultDto<SprayCuringComponentDto>(List);
        }
        public async Task<SprayCuringComponentDto> GetAsync(Guid id)
        {

            return new SprayCuringComponentDto();
        }
        public Task<PagedResultDto<SprayCuringComponentDto>> GetListAsync(PagedAndSortedResultRequestDto input)
        {
            throw new NotImplementedException();
        }
    }
}
