// Stand-in for the ABP framework.
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Entities;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.AspNetCore.Mvc;

// Stands in for ABP's auto API controllers.
public static class AbpAutoApiExtensions
{
    public static void MapAbpAutoApi(this WebApplication app, Assembly assembly)
    {
        foreach (var type in assembly.GetTypes().Where(t => !t.IsAbstract && typeof(IApplicationService).IsAssignableFrom(t)))
        {
            foreach (var method in type.GetMethods().Where(m => typeof(Task).IsAssignableFrom(m.ReturnType)))
            {
                var route = $"/api/app/{ToKebabCase(type.Name[..^"AppService".Length])}/{ToKebabCase(method.Name[..^"Async".Length])}";
                // Every method is mapped as POST; ABP picks GET, POST, PUT or DELETE from the
                // method name prefix.
                app.MapPost(route, http => InvokeAsync(http, type, method));
            }
        }
    }

    private static async Task InvokeAsync(HttpContext http, Type type, MethodInfo method)
    {
        var tenant = http.Request.Headers["__tenant"].ToString();
        using (http.RequestServices.GetRequiredService<ICurrentTenant>().Change(tenant == "" ? null : Guid.Parse(tenant)))
        {
            try
            {
                var args = new object[method.GetParameters().Length];
                foreach (var parameter in method.GetParameters())
                {
                    var converter = TypeDescriptor.GetConverter(parameter.ParameterType);
                    args[parameter.Position] = !converter.CanConvertFrom(typeof(string))
                        ? await http.Request.ReadFromJsonAsync(parameter.ParameterType)
                        : http.Request.Query.TryGetValue(parameter.Name, out var value) ? converter.ConvertFromInvariantString(value) : null;
                }
                var task = (Task)method.Invoke(http.RequestServices.GetRequiredService(type), args);
                await task;
                if (method.ReturnType.IsGenericType)
                {
                    await http.Response.WriteAsJsonAsync(task.GetType().GetProperty("Result").GetValue(task));
                }
            }
            catch (Exception e) when (e is UserFriendlyException or EntityNotFoundException or UnauthorizedAccessException)
            {
                // Other exceptions escape here; ABP's exception filter turns every error into its
                // JSON error body, giving unknown ones status 500.
                http.Response.StatusCode = e is EntityNotFoundException ? 404 : 403;
                await http.Response.WriteAsJsonAsync(new { error = new { message = e.Message } });
            }
        }
    }

    private static string ToKebabCase(string name) => Regex.Replace(name, "(?<!^)([A-Z])", "-$1").ToLowerInvariant();
}
