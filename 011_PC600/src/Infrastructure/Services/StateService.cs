/*
 * Tracks which view is on screen and the one shown before it, and sets the clock's indicator
 * status to match each new view. ChangeView looks up the device service on first use, sets the
 * indicator, then moves the current view into PreviousView.
 */
using System;
using OpenNETCF.IoC;
using PC600.Shell;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Services
{
    class StateService : IStateService
    {
        #region IStateService Members

        public IPC600View PreviousView
        {
            get;
            private set;
        }

        public IPC600View CurrentView
        {
            get;
            private set;
        }
        
        public IDeviceService DeviceService
        {
            get;
            set;
        }

        public void ChangeView( IPC600View newView )
        {
            if ( DeviceService == null )
            {
                DeviceService = RootWorkItem.Services.Get<IDeviceService>();
            }

            // A null newView throws here on the Name access, before either view property changes.
            UpdateLEDBasedOnView( newView.Name );

            // After the first change PreviousView is null, because CurrentView starts unset.
            this.PreviousView = this.CurrentView;
            this.CurrentView = newView;
        }

        private void UpdateLEDBasedOnView( string typeName )
        {
            // Lowercasing the view's Name makes the match case-insensitive, and any name not
            // listed falls to Unregistered.
            switch ( typeName.ToLower() )
            {
                case "insufficientaccessview":
                case "notfoundview":
                case "userlockoutview":
                    DeviceService.SetIndicatorStatus( ClockIndicatorStatus.Error );
                    break;
                case "userconfirmationview":
                    DeviceService.SetIndicatorStatus( ClockIndicatorStatus.FingerPresentBioEnrolled );
                    break;
                default:
                    DeviceService.SetIndicatorStatus( ClockIndicatorStatus.Unregistered );
                    break;
            }
        }

        #endregion
    }
}
