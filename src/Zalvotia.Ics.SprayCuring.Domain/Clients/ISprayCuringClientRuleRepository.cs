/*
 * Rule repository with only the generic repository members over Guid keys.
 */
using System;
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.SprayCuring.Clients;

public interface ISprayCuringClientRuleRepository : IRepository<SprayCuringClientRule, Guid>
{
}
