/*
 * Presenter contract for the active employee: it holds that employee and any override supervisor,
 * supplies punch texts, audio and totals, and accepts department transfers and amounts. Like the
 * other presenter contracts, it also reports the system language.
 */
using System;
using PC600.Infrastructure.BusinessEntities;
using OpenNETCF;
using PC600.Infrastructure.Constants;
using OpenNETCF.IoC;

namespace PC600.Infrastructure.Presenters
{
    public interface IActiveEmployeePresenter
    {
        /// <summary>
        /// Published through OpenNETCF IoC under the EventNames.ActiveEmployeeChanged topic, so
        /// subscribers bind by that string rather than to this interface.
        /// </summary>
        [EventPublication(EventNames.ActiveEmployeeChanged)]
        event EventHandler<GenericEventArgs<IEmployee>> ActiveEmployeeChanged;

        void ScreenTimeout(bool goHome);

        IEmployee ActiveEmployee { get; set; }
        IEmployee OverrideSupervisor { get; set; }
        ClockType ClockType { get; }
        decimal TipAmount { get; }
        string PunchTextMessage { get; set; }
        IEmployee ActiveEmployeeSimple { get; }

        IAudioCue GetPunchInAudio(ICustomMessage customMessage);
        string GetPunchInText(ICustomMessage customMessage);
        void SetDepartmentAndConfirm(IDepartment transferredDept);
        IDepartment[] GetDepartments();
        ICustomMessage GetAndUpdateCustomMessagesForEmployee();
        string BenefitsTotalHoursForUser();
        IEmployeeBenefit[] GetEmployeeBenefitsForUser();
        DateTime LastPunchForUser();
        string TipsForUser();
        /// <summary>
        /// Two overloads: one takes an explicit count of decimal places, the other only the amount.
        /// </summary>
        bool AddAmount(decimal amount, int amountDecimalPlaces);
        bool AddAmount(decimal amount);
        decimal WorkedHoursForUser();
        void SupervisorOverridePIN(bool isAmounts);
        void WrongUserTypeErrorRequested();
        DateTime RealtimeAsOfDate();
        ConnectionMode GetCurrentConnectionMode();
        string GetSystemLanguage();
    }
}
