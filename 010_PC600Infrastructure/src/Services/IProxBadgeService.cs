/*
 * Publishes badge numbers through BadgePresented; RaiseBadgePresented lets code fire that event
 * with a badge string.
 */
using System;
using OpenNETCF;

namespace PC600.Infrastructure.Services
{
    public interface IProxBadgeService
    {
        event EventHandler<GenericEventArgs<string>> BadgePresented;
        void Shutdown();
        void RaiseBadgePresented(string badgeNumber);
    }
}
