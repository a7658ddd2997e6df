// Stand-in for the ABP framework, which no registry here serves.
using System;

namespace Volo.Abp;

public class UserFriendlyException(string message) : Exception(message);
