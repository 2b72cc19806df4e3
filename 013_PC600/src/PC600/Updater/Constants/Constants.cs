/*
 * Shared updater enums for the install source, the install states, view coloring, and a delegate
 * that returns a smart part for a requested view type.
 */
using System;
using OpenNETCF.IoC.UI;

namespace PC600.Updater.Constants
{
    public enum InstallSource
    {
        Unknown,
        Network,
        USB,
    }

    public enum InstallState
    {
        NotStarted,
        StoppingPC600,
        SelectSource,
        BackupExisting,
        CopyFiles,
        ValidatePackage,
        ExecuteSQL,
        InstallCABs,
        ExecuteEXEs,
        InstallComplete,
        RollingBack,
        ErrorOccurred,
        UpToDate,
        CheckingForUpdates,
        RecoveryFailed,
        /// <summary>
        /// Starting has the same value as NotStarted, so the two compare equal and one switch
        /// cannot hold case labels for both.
        /// </summary>
        Starting = NotStarted,
    }

    public enum ViewColoring
    {
        Black,
        Red,
        Yellow,
        Green,
    }

    public delegate ISmartPart ViewRequestHandler<TView>(object sender, TView viewType) where TView : Type;
}
