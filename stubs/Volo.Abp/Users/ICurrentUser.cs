// Stand-in for the ABP framework.
using System;

namespace Volo.Abp.Users;

public interface ICurrentUser
{
    Guid? Id { get; }
}
