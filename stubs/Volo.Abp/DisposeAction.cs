// Stand-in for the ABP framework.
using System;

namespace Volo.Abp;

public class DisposeAction(Action action) : IDisposable
{
    public void Dispose() => action();
}
