// Stand-in for the ABP framework, which no registry here serves.
using System;

namespace Volo.Abp.Users;

public interface ICurrentUser
{
    Guid? Id { get; }
}
