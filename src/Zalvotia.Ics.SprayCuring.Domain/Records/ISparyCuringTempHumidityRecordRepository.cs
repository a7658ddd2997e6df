/*
 * Temperature-humidity record repository with only the generic repository members.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SprayCuring.Records;

public interface ISparyCuringTempHumidityRecordRepository : IRepository<SparyCuringTempHumidityRecord, Guid>
{
}
