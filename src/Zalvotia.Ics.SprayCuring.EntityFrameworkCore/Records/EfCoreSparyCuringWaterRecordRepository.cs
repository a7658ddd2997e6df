/*
 * EF Core repository for water records over SprayCuringDbContext, adding no members of its own.
 */
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring.Records;

public class EfCoreSparyCuringWaterRecordRepository(SprayCuringDbContext dbContext)
    : EfCoreRepository<SprayCuringDbContext, SparyCuringWaterRecord, Guid>(dbContext), ISparyCuringWaterRecordRepository;
