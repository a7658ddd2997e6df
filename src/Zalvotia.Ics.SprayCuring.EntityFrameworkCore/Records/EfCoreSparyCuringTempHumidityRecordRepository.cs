/*
 * EF Core repository for temperature-humidity records over SprayCuringDbContext, adding no members
 * of its own.
 */
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring.Records;

public class EfCoreSparyCuringTempHumidityRecordRepository(SprayCuringDbContext dbContext)
    : EfCoreRepository<SprayCuringDbContext, SparyCuringTempHumidityRecord, Guid>(dbContext), ISparyCuringTempHumidityRecordRepository;
