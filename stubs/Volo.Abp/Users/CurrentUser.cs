// Stand-in for the ABP framework, which no registry here serves.
using System;
using Microsoft.Extensions.Configuration;

namespace Volo.Abp.Users;

// Sign-in is not rebuilt: the one signed-in user is the id in setting CurrentUser:Id.
public class CurrentUser(IConfiguration configuration) : ICurrentUser
{
    public Guid? Id { get; } = configuration.GetValue<Guid?>("CurrentUser:Id");
}
