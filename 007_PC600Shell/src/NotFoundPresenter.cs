/*
 * Backs an error screen: it plays an error sound on request and, when the screen times out, picks
 * the next view from DisplayMode. AudioService and StringService are set by the IoC container
 * through ServiceDependency, so both must be injected before ErrorSound or ScreenTimeout is
 * called.
 */
namespace PC600.Shell {
    using OpenNETCF.IoC;
    using OpenNETCF.IoC.UI;

    using PC600.Infrastructure.BusinessEntities;
    using PC600.Infrastructure.Constants;
    using PC600.Infrastructure.Presenters;
    using PC600.Infrastructure.Services;
    using PC600.Shell.Views;

    public class NotFoundPresenter : BasePresenter, INotFoundPresenter {
        #region Public Properties
        public StopUserErrorType DisplayMode { get; set; }
        public IEmployee ErroredEmployee { get; set; }
        public string Argument { get; set; }
        #endregion

        #region Dependant Services
        [ServiceDependency]
        public IAudioService AudioService { get; set; }
        [ServiceDependency]
        public IStringService StringService { get; set; }
        #endregion

        public void ErrorSound() {
            this.AudioService.PlayError();
        }

        /// <summary>
        /// The culture is reset on every path, including the early goHome return. goHome or
        /// MAX_ERROR leads to DefaultView. Otherwise each listed mode maps to one view, e.g.
        /// WRONG_PIN opens EmployeeSettingsPINView. Any unlisted mode falls back to PINEntryView.
        /// </summary>
        public void ScreenTimeout(bool goHome) {
            this.StringService.SetCurrentCulture(BasePresenter.SystemLanguage);
            if( goHome || this.DisplayMode == StopUserErrorType.MAX_ERROR) {
                this.RaiseRequestNewView(typeof(DefaultView)); return;
            }

            if (DisplayMode == StopUserErrorType.WRONG_BADGE)        { this.RaiseRequestNewView(typeof(EmployeeSettingsBadgeView)); }
            else if (DisplayMode == StopUserErrorType.WRONG_PIN)     { this.RaiseRequestNewView(typeof(EmployeeSettingsPINView)); }
            else if (DisplayMode == StopUserErrorType.WRONG_CORRECT) { this.RaiseRequestNewView(typeof(EmployeeListView)); }
            else if (DisplayMode == StopUserErrorType.WRONG_SUPER_PIN) { this.RaiseRequestNewView(typeof(PINEntryView)); }
            else if (DisplayMode == StopUserErrorType.WRONG_SUPER_PUNCH) { 
                this.RaiseRequestNewView(typeof(PunchListView));
            } else {
                this.RaiseRequestNewView(typeof(PINEntryView));
            }
        }
    }
}
