// Stand-in for the ABP framework.
using System.Collections.Generic;

namespace Volo.Abp.Application.Dtos;

public class ListResultDto<T>(IReadOnlyList<T> items)
{
    /// <summary>
    /// Null items stay null here; ABP returns an empty list.
    /// </summary>
    public IReadOnlyList<T> Items { get; set; } = items;
}
