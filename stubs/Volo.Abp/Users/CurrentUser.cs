// Stand-in for the ABP framework.
using System;
using Microsoft.Extensions.Configuration;

namespace Volo.Abp.Users;

// Sign-in is not rebuilt: the one signed-in user is the id in setting CurrentUser:Id, and holds every permission.
public class CurrentUser(IConfiguration configuration) : ICurrentUser
{
    public Guid? Id => configuration.GetValue<Guid?>("CurrentUser:Id");
}
