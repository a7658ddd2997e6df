// Stand-in for the ABP framework.
using System;
using System.Collections.Immutable;
using System.Threading;

namespace Volo.Abp.Data;

public class DataFilter : IDataFilter
{
    private readonly AsyncLocal<ImmutableHashSet<Type>> _disabled = new();

    public IDisposable Disable<TFilter>() where TFilter : class
    {
        var parent = _disabled.Value ?? [];
        _disabled.Value = parent.Add(typeof(TFilter));
        return new DisposeAction(() => _disabled.Value = parent);
    }

    /// <summary>
    /// Enabled unless disabled here; ABP also honours configured default states.
    /// </summary>
    public bool IsEnabled<TFilter>() where TFilter : class => _disabled.Value?.Contains(typeof(TFilter)) != true;
}
