/*
 * Presenter contract for the default screen. It lists employees and starts PIN entry on its own or
 * before totals, tips or transfer. It also requests the supervisor or administrator views and
 * handles startup culture, time zone and service shutdown.
 */
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Infrastructure.Presenters
{
    public interface IDefaultPresenter
    {
        IEmployee[] GetEmployeeList();

        void RequestPINEntry();
        void RequestPINThenTotals();
        void RequestPINThenTips();
        void RequestPINThenTransfer();
        void RequestDeviceSupervisor();
        void RequestDeviceAdministrator();
        void RequestDefaultView();
        void RequestFingerprintUserEntry(IEmployee employee);

        bool CheckForEmptyDatabase();

        void SetSystemCulture();

        void SetTimeZoneDetails();

        void StopRunningServices();

        string GetSystemLanguage();
    }
}
