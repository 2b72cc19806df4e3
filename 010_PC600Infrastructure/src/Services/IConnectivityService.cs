/*
 * Contract for host connectivity state: connection mode and state, hosted mode, terminal
 * registration and host IP, with a change event for each of the first four.
 */
using System;
using System.Net;
using OpenNETCF;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Services
{
    public interface IConnectivityService
    {
        event EventHandler<GenericEventArgs<bool>> HostedModeChanged;
        event EventHandler<GenericEventArgs<ConnectionMode>> ConnectionModeChanged;
        event EventHandler<GenericEventArgs<ConnectionState>> ConnectionStateChanged;
        event EventHandler<GenericEventArgs<bool>> TerminalInDbChanged;

        int DisconnectCount { get; }
        ConnectionMode ConnectionMode { get; set; }
        ConnectionState ConnectionState { get; set; }
        bool IsTerminalInDatabase { get; set; }
        bool IsHostedMode { get; }
        bool IsInitialSync { get; set; }

        IPAddress HostIP { get; set; }

        void FlushIPProperties();
        /// <summary>
        /// Validates an IPv4 address given as a string, returning a bool.
        /// </summary>
        bool IsValidIPv4(string IP);
        /// <summary>
        /// Nullable timestamps: null means no update time is held.
        /// </summary>
        DateTime? LastRESTUpdate { get; set; }
        DateTime? LastWCFUpdate { get; set; }
        
        void SynchronizeDatabaseAndDeviceIPs();

        void RefreshConnectionState();
    }
}
