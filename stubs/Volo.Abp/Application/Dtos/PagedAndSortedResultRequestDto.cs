// Stand-in for the ABP framework.
namespace Volo.Abp.Application.Dtos;

public class PagedAndSortedResultRequestDto
{
    public int SkipCount { get; set; }

    /// <summary>
    /// No range or 1000-item limit check here, unlike ABP's validated request.
    /// </summary>
    public int MaxResultCount { get; set; } = 10;

    public string Sorting { get; set; }
}
