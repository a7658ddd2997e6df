/*
 * EF Core context exposing eight sets: clients, nodes, rules, auto-times, components and three
 * kinds of record. Its options come from the AddDbContext call in the host module, which chooses
 * SQLite.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.Clients;
using Zalvotia.Ics.SprayCuring.Components;
using Zalvotia.Ics.SprayCuring.Records;

namespace Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

/// <summary>
/// Program.cs resolves this context in a scope and calls EnsureCreated, so on a new database every
/// set here gets its table at startup.
/// </summary>
public class SprayCuringDbContext(DbContextOptions<SprayCuringDbContext> options) : AbpDbContext<SprayCuringDbContext>(options)
{
    public DbSet<SprayCuringClient> SprayCuringClients { get; set; }

    public DbSet<SprayCuringClientNode> SprayCuringClientNodes { get; set; }

    public DbSet<SprayCuringClientRule> SprayCuringClientRules { get; set; }

    public DbSet<SprayCuringClientAutoTime> SprayCuringClientAutoTimes { get; set; }

    public DbSet<SparyCuringRecord> SparyCuringRecords { get; set; }

    public DbSet<SparyCuringWaterRecord> SparyCuringWaterRecords { get; set; }

    public DbSet<SparyCuringTempHumidityRecord> SparyCuringTempHumidityRecords { get; set; }

    public DbSet<SprayCuringComponent> SprayCuringComponents { get; set; }
}
