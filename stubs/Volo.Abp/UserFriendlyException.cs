// Stand-in for the ABP framework.
using System;

namespace Volo.Abp;

public class UserFriendlyException(string message) : Exception(message);
