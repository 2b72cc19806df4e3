/*
 * Presenter contract for managing one employee on behalf of a supervisor: AdministeredEmployee is
 * the subject and SupervisorEmployee the acting user. Its methods look up employees and prompt for
 * PIN, badge, punch and message changes. They also report totals and punch lists and request the
 * related screens.
 */
using System;

using PC600.Infrastructure.BusinessEntities;
using PC600.Infrastructure.Constants;

namespace PC600.Infrastructure.Presenters
{
    public interface IEmployeeAdminPresenter
    {
        IEmployee AdministeredEmployee { get; set; }
        IEmployee SupervisorEmployee { get; set; }
        ClockType ClockType { get; }
        DateTime NewPunchDate { get; set; }
        MessageFormParameters MessageOptions { get; set; }

        IEmployee[] GetEmployeeList(EmployeeSortOrder sortOrder);
        void ScreenTimeout();
        void ValidateAndPromptNewPIN(string PINNew);
        void PromptDeletePIN();
        void PromptSwipeBadge();
        void PromptChangeBadge(string badgeNumber);
        IEmployee GetEmployeeForBadge(string badgeNumber);
        IEmployee GetEmployeeForPIN(string pinNumber);
        void PromptDeleteBadge();
        void PromptSetAudioMessage(IAudioCue audioCue);
        void PromptSetTextMessage(IMessage textMessage);
        void PromptEmployeeLockoutOverride(bool PIN);

        /// <summary>
        /// Turns one validation method on or off; uvt carries a UserValidationTypes flag, and the
        /// bool result reports the outcome.
        /// </summary>
        bool UpdateRegistrationMethod(UserValidationTypes uvt, bool enable);
        void ViewEmployeeList();
        void ViewEmployeeDetails(IEmployee employee);
        void RegistrationRequested();
        void EmployeeInquiryRequested();
        void PunchListRequested();
        void PINRegistrationRequested();
        void PunchListAddRequested();
        void EmployeeSettingsPINRequested();
        void EmployeeSettingsBadgeRequested();
        /// <summary>
        /// Takes the EmployeeErrorType code, the employee already holding the value and the
        /// conflicting value; because EmployeeErrorType aliases share values, DuplicateCard and
        /// DuplicateBadge arrive as the same code.
        /// </summary>
        void ShowEmployeeDuplicateError(EmployeeErrorType error, IEmployee dupedEmployee, string authValue);

        void EmployeeSendMessageRequested();
        void EmployeeSendAudioMessageRequested();
        void EmployeeSendTextMessageRequested();

        string BenefitsTotalHoursForUser();
        IEmployeeBenefit[] GetEmployeeBenefitsForUser();
        DateTime LastPunchForUser();
        string TipsForUser();
        decimal WorkedHoursForUser();

        /// <summary>
        /// Returns punches for the given work day of the administered employee.
        /// </summary>
        IPunch[] GetPunchListForAdministeredEmployee(DateTime workDay);
        void DownloadPunchAudioMessage();
        void PromptAddPunch(DateTime punchTime);
        void PromptDeletePunch(IPunch punch);
        void AddNewEmployeePrompt();
        IMessageRange[] GetTextPunchMessagesForEmployee();
        IMessage[] GetMessageList();
        IAudioCue[] GetAudioPunchMessagesForEmployee();
        IAudioCue[] GetAudioCues();
        /// <summary>
        /// Overloads set the next login message from either a text IMessage or an IAudioCue.
        /// </summary>
        void SetNextLoginMessage(IMessage message);
        void SetNextLoginMessage(IAudioCue audioCue);

        DateTime RealtimeAsOfDate();
        ConnectionMode GetCurrentConnectionMode();
        string GetSystemLanguage();
    }
}
