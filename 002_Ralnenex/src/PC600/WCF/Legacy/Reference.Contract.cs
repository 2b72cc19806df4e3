using System;
using System.CodeDom.Compiler;

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Server.Common")]
[Serializable()]
[GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
public enum RegistrationFunctionEnum
{
    
    InPunch,
    
    OutPunch,
}

namespace PC600.WCF.Legacy
{
    public enum DeleteRegistrationType {
        DeleteRegistration,
        DeleteRegistrationHostedMode

    }

    public enum AddRegistrationType
    {

        AddRegistration,
        AddRegistrationEx,
        AddRegistrationHostedMode

    }
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
[Flags()]
[Serializable()]
[GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
public enum EmployeeStatus
{
    
    Active = 1,
    
    Inactive = 2,
    
    New = 4,
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
[Flags()]
[Serializable()]
[GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
public enum LockoutType
{
    
    In = 1,
    
    Out = 2,
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Contracts.Enum_Contracts")]
[Serializable()]
[GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
public enum DepartmentTypeEnum
{
    
    None,
    
    Department,
    
    Break,
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
[Flags()]
[Serializable()]
[GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
public enum UserValidationTypes
{
    
    PIN = 1,
    
    ProxBadge = 2,
    
    Fingerprint = 4,
    
    Face = 8,
}

[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Server.Common")]
[Serializable()]
[GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
public enum TerminalTypeEnum
{
    
    TS100,
    
    PC60,
    
    PC600,
    
    FR700,
    
    PC60WithTSWFS,
    
    TSRFS,
    
    PCClick,
    
    PC100,
    
    FR650,
    
    PC670,

    CT70,

    CT72,

    CT74,

    PC700
}

[Serializable()]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Common")]
[GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
public enum ResultCode
{
    
    Success,
    
    DuplicatePunch,
    
    ErrorAddingPunch,
    
    MaxEmployeesReached,
    
    UnknownError,
    
    EmployeeGuidExists,
    
    RegistrationGuidExists,
    
    EmployeeDoesNotExist,
    
    TerminalDoesNotExist,

    RegistrationDoesNotExist,

    EmployeePinExists,
    
    EmployeeBadgeExists,
    
    UnknownTerminalType,
    
    InvalidDepartmenTransfer,
    
    EntityDoesNotExist,
    
    AgentDoesNotExist,
    
    FingerUpdateFailed,
    
    EmptyResultSet,
    
    SyncFailed,
    
    FaceUpdateFailed	
}

[GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IPC600Service {

    string CurrentVersion();

    ResultCode UpdateRequired(string deviceSerial, ref bool updateRequired1);

    ResultCode TerminalUpdated(string deviceSerial);

    ResultCode TerminalUpdatedWithClockTime(string deviceSerial, System.DateTime clockTime);

    ResultCode GetDatabaseServerDateTime(string deviceSerial, out System.DateTime serverDateTime);

    bool IsAvailable();

    ResultCode UpdateSystemInfo(string deviceSerial, ref SystemInfo info);

    ResultCode UpdateSystemInfoWithType(string deviceSerial, TerminalTypeEnum deviceType, ref SystemInfo info);

    ResultCode UpdateEmployee(string deviceSerial, Employee employee);

    ResultCode AddEmployee(string deviceSerial, string SupervisorId, ref Employee employee);

    ResultCode AddRegistration(string deviceSerial, Punch registration, ref System.DateTime previousPunchDateTime, ref RegistrationFunctionEnum registrationFunction, ref WorkedHours workedHours, ref EmployeeBenefit[] benefitTime);

    ResultCode AddRegistrationEx(string deviceSerial, Punch registration, ref System.DateTime previousPunchDateTime, ref RegistrationFunctionEnum registrationFunction, ref WorkedHours workedHours, ref EmployeeBenefit[] benefitTime, bool updateCustomMessage);
    
    ResultCode AddRegistrationHostedMode(string deviceSerial, Punch registration, ref System.DateTime previousPunchDateTime, ref RegistrationFunctionEnum registrationFunction, ref WorkedHours workedHours, ref EmployeeBenefit[] benefitTime, bool updateCustomMessage, string SupervisorId);

    ResultCode AddRegistrationsHostedMode(string deviceSerial, Punch[] registrations, ref System.DateTime previousPunchDateTime, ref RegistrationFunctionEnum registrationFunction, ref string[] results);

    ResultCode AddTip(string deviceSerial, Tip tip);

    ResultCode RetrieveCompany(string deviceSerial, out Company company);

    ResultCode GetLastPunch(string deviceSerial, string employeeGuid, out Punch registration);

    ResultCode GetEmployeeInquiry(string deviceSerial, string employeeGuid, out EmployeeInquiry employeeInquiry);
    
    ResultCode DeleteRegistration(string deviceSerial, Punch registration);

    ResultCode DeleteRegistrationHostedMode(string deviceSerial, Punch registration, string SupervisorEmployeeGuid);

    ResultCode RetrieveEmployeeRegistrations(string deviceSerial, string employeeGuid, System.DateTime date, out Punch[] registrations);

    ResultCode RetrieveEmployees(string deviceSerial, out Employee[] employees);

    ResultCode UpdateTerminalVersion(string deviceSerial, string version);

    ResultCode RecoverTerminalRequired(string deviceSerial, ref bool NeedsRecover);

    ResultCode RetrieveAllAudioCues(string deviceSerial, out AudioCue[] audioCues);

    ResultCode RetrieveAllBenefits(string deviceSerial, out Benefit[] benefits);

    ResultCode RetrieveAllCustomMessages(string deviceSerial, ref CustomMessage[] customMessages);

    ResultCode RetrieveAllDayOfWeekObjs(string deviceSerial, out DayOfWeekObj[] dayOfWeekObjs);

    ResultCode RetrieveAllDepartments(string deviceSerial, out Department[] departments);

    ResultCode RetrieveAllEmployees(string deviceSerial, out Employee[] employees);

    ResultCode RetrieveAllEmployeeAllowedDepartments(string deviceSerial, out EmployeeAllowedDepartment[] employeeAllowedDepartments);

    ResultCode RetrieveAllEmployeeBenefits(string deviceSerial, out EmployeeBenefit[] employeeBenefits);

    ResultCode RetrieveAllEmployeeClasses(string deviceSerial, out EmployeeClass[] employeeClasses);

    ResultCode RetrieveAllEmployeeTypes(string deviceSerial, out EmployeeType[] employeeTypes);

    ResultCode RetrieveAllEnvironments(string deviceSerial, out Environment[] environments);

    ResultCode RetrieveAllEnvironmentMessageRanges(string deviceSerial, out EnvironmentMessageRange[] environmentMessageRanges);
    
    ResultCode RetrieveAllFingerTemplates(string deviceSerial, out FingerprintTemplate[] fingerTemplates);

    ResultCode RetrieveAllLockouts(string deviceSerial, out Lockout[] lockouts);

    ResultCode RetrieveAllMessages(string deviceSerial, out Message[] messages);

    ResultCode RetrieveAllMessageRanges(string deviceSerial, out MessageRange[] messageRanges);

    ResultCode RetrieveAllPayClasses(string deviceSerial, out PayClass[] payClasses);

    ResultCode RetrieveAllSupervisedEmployees(string deviceSerial, out SupervisedEmployee[] assignments);

    ResultCode RetrieveAllSupervisorOverrideCodes(string deviceSerial, out SupervisorOverrideCode[] supervisorOverrideCodes);

    ResultCode RetrieveAllSystemInfos(string deviceSerial, out SystemInfo[] systemInfos);

    ResultCode RetrieveAllTips(string deviceSerial, out Tip[] tips);
    
    ResultCode RetrieveAllTransactionTypes(string deviceSerial, out TransactionType[] transactionTypes);

    ResultCode RetrieveAllWorkedHours(string deviceSerial, out WorkedHours[] workedHours);
}
