/*
 * A disposable smart-part view contract that carries an access mode and reacts to screen timeouts.
 */
using System;
using OpenNETCF.IoC.UI;
using PC600.Infrastructure.Constants;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Shell
{
    public interface IPC600View : ISmartPart, IDisposable
    {
        AccessMode AccessMode { get; set; }
        void OnScreenTimeout();
    }
}
