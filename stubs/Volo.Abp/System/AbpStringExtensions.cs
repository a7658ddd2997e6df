// Stand-in for the ABP framework.
namespace System;

public static class AbpStringExtensions
{
    public static bool IsNullOrEmpty(this string str) => string.IsNullOrEmpty(str);
}
