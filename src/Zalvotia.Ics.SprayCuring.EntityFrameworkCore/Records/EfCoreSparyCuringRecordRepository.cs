/*
 * EF Core repository for spray records, adding no members of its own.
 */
using System;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Zalvotia.Ics.SprayCuring.EntityFrameworkCore;

namespace Zalvotia.Ics.SprayCuring.Records;

public class EfCoreSparyCuringRecordRepository(SprayCuringDbContext dbContext)
    : EfCoreRepository<SprayCuringDbContext, SparyCuringRecord, Guid>(dbContext), ISparyCuringRecordRepository;
