/*
 * Output shape of a client: Id from EntityDto plus code and name.
 */
using System;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class SprayCuringClientDto : EntityDto<Guid>
{
    public string Code { get; set; }
    public string Name { get; set; }
}
