/*
 * Holds a punch and a supervisor Guid together as one settable pair.
 */
using System;
using OpenNETCF.Extensions;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.WCF.Entities
{
    public class QueuePunch
    {
        public IPunch Punch { get; set; }
        public Guid SupervisorId { get; set; }
    }
}
