/*
 * Create input for auto-time settings: the update fields plus the owning ClientId.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Dtos;

public class CreateSprayCuringClientAutoTimeDto : UpdateSprayCuringClientAutoTimeDto
{
    public Guid ClientId { get; set; }
}
