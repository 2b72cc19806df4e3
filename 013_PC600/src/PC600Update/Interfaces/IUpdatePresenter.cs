/*
 * Presenter contract that raises events when the message, error message, install source or install
 * state change, exposes the current messages and an error flag, and accepts start, rollback and
 * restart requests.
 */
using System;
using OpenNETCF;
using PC600.Updater.Constants;

namespace PC600Update.Interfaces
{
    public interface IUpdatePresenter
    {
        event EventHandler<GenericEventArgs<string>> ErrorMessageChanged;
        event EventHandler<GenericEventArgs<string>> MessageChanged;
        event EventHandler<GenericEventArgs<InstallSource>> SourceChanged;
        event EventHandler<GenericEventArgs<InstallState>> InstallStateChanged;

        string Message { get; }
        string ErrorMessage { get; }
        bool ErrorOccurred { get; }

        void StartService();
        void RequestRollback();
        void RequestRestart();
    }
}
