// Stand-in for the ABP framework.
using System;
using System.Threading;

namespace Volo.Abp.MultiTenancy;

public class CurrentTenant : ICurrentTenant
{
    private readonly AsyncLocal<Guid?> _id = new();

    public Guid? Id => _id.Value;

    public IDisposable Change(Guid? id)
    {
        var parentId = _id.Value;
        _id.Value = id;
        return new DisposeAction(() => _id.Value = parentId);
    }
}
