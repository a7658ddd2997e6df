/*
 * Checks that the component service sees only components with the current tenant, here none, and
 * that it pages and sorts them.
 */
using Volo.Abp.Application.Dtos;
using Xunit;

namespace Zalvotia.Ics.SprayCuring.Components;

public class SprayCuringComponentAppServiceTests : SprayCuringTestBase
{
    [Fact]
    public async Task Lists_and_gets_the_tenants_components()
    {
        var repository = GetRequiredService<ISprayCuringComponentRepository>();
        var service = GetRequiredService<SprayCuringComponentAppService>();
        var beam = await repository.InsertAsync(new() { Name = "Beam" });
        await repository.InsertAsync(new() { Name = "Column" });
        await repository.InsertAsync(new() { Name = "Wall", TenantId = Guid.NewGuid() });

        Assert.Equal(["Beam", "Column"], (await service.GetAllListAsync()).Items.Select(x => x.Name).Order());
        Assert.Equal("Beam", (await service.GetAsync(beam.Id)).Name);
        var page = await service.GetListAsync(new PagedAndSortedResultRequestDto { SkipCount = 1, Sorting = "Name desc" });
        // Sorted by name descending, the tenant's list is Column, Beam; skipping one leaves Beam,
        // while TotalCount still counts both.
        Assert.Equal((2, "Beam"), (page.TotalCount, Assert.Single(page.Items).Name));
    }
}
