// Stand-in for the ABP framework, which no registry here serves.
namespace System;

public static class AbpStringExtensions
{
    public static bool IsNullOrEmpty(this string str) => string.IsNullOrEmpty(str);
}
