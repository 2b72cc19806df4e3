/*
 * Factory for every business entity interface the data layer uses, one Create method per type,
 * plus two fixed employee classes and data transaction commands. Callers obtain new entities here
 * instead of constructing concrete types.
 */
using PC600.Data;
using PC600.Infrastructure.BusinessEntities;

namespace PC600.Infrastructure.Services
{
    public interface IEntityService
    {
        #region Entity Creation Methods
        IEmployee CreateEmployee();
        IEmployeeClass CreateEmployeeClass();
        IEmployeeType CreateEmployeeType();
        IDepartment CreateDepartment();
        IPayClass CreatePayClass();
        IEnvironment CreateEnvironment();
        IEmployeeBenefit CreateEmployeeBenefit();
        IPunch CreatePunch();
        ITip CreateTip();
        IWorkedHours CreateWorkedHour();
        IAudioCue CreateAudioCue();
        IEnvironmentMessageRange CreateEnvironmentMessageRange();
        IMessageRange CreateMessageRange();
        IMessage CreateMessage();
        ICustomMessage CreateCustomMessage();
        IDayOfWeek CreateDayOfWeek();
        ILockout CreateLockout();
        ISupervisorOverride CreateSupervisorOverride();
        ISupervisorOverrideCode CreateSupervisorOverrideCode();
        ITransactionType CreateTransactionType();
        IBenefit CreateBenefit();
        IFingerprintTemplate CreateFingerprintTemplate();
        IFingerprintFMD CreateFingerprintFMD();
        ISystemInfo CreateSystemInfo();
        IEventLogItem CreateEventLogItem();
        ICompany CreateCompany();        
        /// <summary>
        /// The xml overload builds system info from a serialized string instead of an empty
        /// default.
        /// </summary>
        ISystemInfo CreateSystemInfo(string xml);
        /// <summary>
        /// SupervisorClass and RegularClass are read-only, so callers fetch these classes here
        /// rather than creating them.
        /// </summary>
        IEmployeeClass SupervisorClass {get;}
        IEmployeeClass RegularClass { get; }
        IEmployeeAllowedDepartment CreateEmployeeAllowedDepartment();
        ISupervisedEmployee CreateSupervisedEmployee();
        /// <summary>
        /// erasePunches is chosen together with the action when the command is created.
        /// </summary>
        IDataTransactionCommand CreateDataTransactionCommand(DataTransactionAction action, bool erasePunches);
        /// <summary>
        /// Builds a command from an XML string, the counterpart of the action-based factory above.
        /// </summary>
        IDataTransactionCommand CreateDataTransactionCommandFromXml(string xml);
        #endregion

        /// <summary>
        /// The only non-factory member here, kept outside the creation region.
        /// </summary>
        void ClearEmployeeClasses();
    }
}
