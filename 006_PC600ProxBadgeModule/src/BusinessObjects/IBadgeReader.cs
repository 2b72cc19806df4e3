/*
 * Contract for a switchable badge source that raises an event with each badge string read.
 */
using System;
using OpenNETCF;

namespace PC600.ProxBadge.Module.BusinessObjects
{
    interface IBadgeReader
    {
        event EventHandler<GenericEventArgs<string>> BadgeDataReceived;
        void Initialize();
        void Deinitialize();
        bool Enabled { get; set; }
    }
}
