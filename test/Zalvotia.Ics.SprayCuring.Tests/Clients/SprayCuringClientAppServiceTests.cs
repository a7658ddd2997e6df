using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Xunit;
using Zalvotia.Ics.SprayCuring.Clients.Dtos;

namespace Zalvotia.Ics.SprayCuring.Clients;

public class SprayCuringClientAppServiceTests : SprayCuringTestBase
{
    private readonly SprayCuringClientAppService _service;

    public SprayCuringClientAppServiceTests()
    {
        _service = GetRequiredService<SprayCuringClientAppService>();
    }

    [Fact]
    public async Task Crud_refuses_a_code_that_another_client_has()
    {
        var first = await _service.CreateAsync(new CreateUpdateSprayCuringClientDto { Code = "1001", Name = "A" });
        var second = await _service.CreateAsync(new CreateUpdateSprayCuringClientDto { Code = "1002", Name = "B" });

        var error = await Assert.ThrowsAsync<UserFriendlyException>(
            () => _service.CreateAsync(new CreateUpdateSprayCuringClientDto { Code = "1001", Name = "C" }));
        Assert.Equal("设备号[1001]被占用", error.Message);
        await Assert.ThrowsAsync<UserFriendlyException>(
            () => _service.UpdateAsync(second.Id, new CreateUpdateSprayCuringClientDto { Code = "1001", Name = "B" }));

        await _service.UpdateAsync(first.Id, new CreateUpdateSprayCuringClientDto { Code = "1001", Name = "A2" });
        Assert.Equal("A2", (await _service.GetAsync(first.Id)).Name);
        Assert.Equal(2, (await _service.GetListAsync(new PagedAndSortedResultRequestDto { Sorting = "Code" })).TotalCount);

        await _service.DeleteAsync(second.Id);
        var list = await _service.GetListAsync(new PagedAndSortedResultRequestDto());
        Assert.Equal("A2", Assert.Single(list.Items).Name);
    }
}
