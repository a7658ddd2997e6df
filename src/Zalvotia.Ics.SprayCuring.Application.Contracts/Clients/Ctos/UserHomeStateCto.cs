/*
 * Pairs a user id with a client id as a plain carrier.
 */
using System;

namespace Zalvotia.Ics.SprayCuring.Clients.Ctos;

public class UserHomeStateCto
{
    public Guid UserId { get; set; }
    public Guid ClientId { get; set; }
}
