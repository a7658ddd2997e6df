// Stand-in for the ABP framework, which no registry here serves.
using System;

namespace Volo.Abp;

public class DisposeAction(Action action) : IDisposable
{
    public void Dispose() => action();
}
