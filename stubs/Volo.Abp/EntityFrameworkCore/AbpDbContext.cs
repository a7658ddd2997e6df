// Stand-in for the ABP framework.
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.Domain.Entities.Events;
using Volo.Abp.Domain.Entities.Events.Distributed;
using Volo.Abp.EventBus;
using Volo.Abp.EventBus.Distributed;
using Volo.Abp.MultiTenancy;

namespace Volo.Abp.EntityFrameworkCore;

public abstract class AbpDbContext<TDbContext>(DbContextOptions<TDbContext> options) : DbContext(options)
    where TDbContext : DbContext
{
    protected IServiceProvider ServiceProvider
        => this.GetService<IDbContextOptions>().FindExtension<CoreOptionsExtension>().ApplicationServiceProvider;

    protected bool IsMultiTenantFilterEnabled => ServiceProvider.GetRequiredService<IDataFilter>().IsEnabled<IMultiTenant>();

    protected Guid? CurrentTenantId => ServiceProvider.GetRequiredService<ICurrentTenant>().Id;

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        foreach (var entityType in modelBuilder.Model.GetEntityTypes().Where(t => typeof(IMultiTenant).IsAssignableFrom(t.ClrType)).ToList())
        {
            typeof(AbpDbContext<TDbContext>).GetMethod(nameof(ConfigureMultiTenantFilter), BindingFlags.NonPublic | BindingFlags.Instance)
                .MakeGenericMethod(entityType.ClrType).Invoke(this, [modelBuilder]);
        }
    }

    private void ConfigureMultiTenantFilter<TEntity>(ModelBuilder modelBuilder) where TEntity : class, IMultiTenant
        => modelBuilder.Entity<TEntity>().HasQueryFilter(e => !IsMultiTenantFilterEnabled || e.TenantId == CurrentTenantId);

    public override async Task<int> SaveChangesAsync(bool acceptAllChangesOnSuccess, CancellationToken cancellationToken = default)
    {
        var entries = ChangeTracker.Entries().Where(e => e.State is EntityState.Added or EntityState.Modified or EntityState.Deleted).ToList();
        foreach (var entry in entries.Where(e => e.State == EntityState.Added && e.Entity is IMultiTenant { TenantId: null }))
        {
            entry.Property(nameof(IMultiTenant.TenantId)).CurrentValue = CurrentTenantId;
        }
        var result = await base.SaveChangesAsync(acceptAllChangesOnSuccess, cancellationToken);
        var options = ServiceProvider.GetRequiredService<IOptions<AbpDistributedEntityEventOptions>>().Value;
        // Events go out right after this save; ABP collects them and publishes them when the unit
        // of work completes.
        foreach (var entity in entries.Select(e => e.Entity))
        {
            var eventType = typeof(EntityChangedEventData<>).MakeGenericType(entity.GetType());
            var handlerType = typeof(ILocalEventHandler<>).MakeGenericType(eventType);
            foreach (var handler in ServiceProvider.GetServices(handlerType))
            {
                // Only exact-type EntityChangedEventData handlers run; ABP also raises created,
                // updated and deleted events.
                await (Task)handlerType.GetMethod("HandleEventAsync").Invoke(handler, [Activator.CreateInstance(eventType, entity)]);
            }
            if (options.AutoEventSelectors.Contains(entity.GetType()))
            {
                // A selected type lacking an EtoMappings entry throws here; ABP would send a
                // generic entity ETO.
                var eto = ServiceProvider.GetRequiredService<IMapper>().Map(entity, entity.GetType(), options.EtoMappings[entity.GetType()]);
                await ServiceProvider.GetRequiredService<IDistributedEventBus>().PublishAsync(eto);
            }
        }
        return result;
    }
}
