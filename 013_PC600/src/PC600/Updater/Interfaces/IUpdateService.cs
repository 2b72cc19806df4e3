/*
 * Contract for an update run: it reports state changes and error text through events, exposes the
 * current state and network location, and supports rollback.
 */
using System;
using OpenNETCF;
using PC600.Updater.Constants;

namespace PC600.Updater.Interfaces
{
    public interface IUpdateService
    {
        event EventHandler<GenericEventArgs<InstallState>> StateChanged;
        event EventHandler<GenericEventArgs<string>> InstallError;

        void Start();
        void Rollback();
        void RestoreExe();

        InstallState CurrentState { get; }
        Uri NetworkLocation { get;}
    }
}
