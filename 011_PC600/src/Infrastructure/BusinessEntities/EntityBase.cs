/*
 * Shared base giving entities a host-sent timestamp and a GUID.
 */
using System;

namespace PC600.Infrastructure.BusinessEntities
{
    public abstract class EntityBase 
    {
        public DateTime SentToHost { get; set; }
        public Guid GUID { get; set; }
    }
}
