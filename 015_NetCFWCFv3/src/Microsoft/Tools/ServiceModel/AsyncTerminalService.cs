namespace Microsoft.Tools.ServiceModel {
    
    
    /// <summary>
    /// The exception that is thrown when a fault is not declared by an
    /// operation's contract.
    /// </summary>
    public class CFFaultException : System.ServiceModel.CommunicationException {
        
        private string _faultMessage;
        
        /// <summary>
        /// Constructs a new CFFaultException instance.
        /// </summary>
        public CFFaultException(string faultMessage) {
            _faultMessage = faultMessage;
        }
        
        /// <summary>
        /// The fault exception message, which may have been sent by the
        /// service.
        /// </summary>
        public string FaultMessage {
            get {
                return _faultMessage;
            }
        }
    }
}

namespace PC600.WCF.V3 {
[System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Terminal.Contracts.Enum_Contracts" +
    "")]
[System.SerializableAttribute()]
public enum DepartmentTypeEnum : int {
    
    None = 0,
    
    Department = 1,
    
    Break = 2,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
    "")]
[System.SerializableAttribute()]
[System.FlagsAttribute()]
public enum EmployeeStatus : int {
    
    Active = 1,
    
    Inactive = 2,
    
    [System.Xml.Serialization.XmlEnumAttribute(Name="new")]
    New = 4,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
    "")]
[System.SerializableAttribute()]
[System.FlagsAttribute()]
public enum LockoutType : int {
    
    In = 1,
    
    Out = 2,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Zentevio.Server.Common")]
[System.SerializableAttribute()]
public enum RegistrationFunctionEnum : int {
    
    InPunch = 0,
    
    OutPunch = 1,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Common")]
[System.SerializableAttribute()]
public enum ResultCode : int {
    
    Success = 0,
    
    DuplicatePunch = 1,
    
    ErrorAddingPunch = 2,
    
    MaxEmployeesReached = 3,
    
    UnknownError = 4,
    
    EmployeeGuidExists = 5,
    
    RegistrationGuidExists = 6,
    
    EmployeeDoesNotExist = 7,
    
    TerminalDoesNotExist = 8,
    
    RegistrationDoesNotExist = 9,
    
    EmployeePinExists = 10,
    
    EmployeeBadgeExists = 11,
    
    UnknownTerminalType = 12,
    
    InvalidDepartmenTransfer = 13,
    
    EntityDoesNotExist = 14,
    
    AgentDoesNotExist = 15,
    
    FingerUpdateFailed = 16,
    
    EmptyResultSet = 17,
    
    SyncFailed = 18,

    FaceUpdateFailed = 19,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("NetCFSvcUtil", "3.5.0.0")]
[System.Xml.Serialization.XmlTypeAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities" +
    "")]
[System.SerializableAttribute()]
[System.FlagsAttribute()]
public enum UserValidationTypes : int {
    
    PIN = 1,
    
    ProxBadge = 2,
    
    Fingerprint = 4,

    Face = 8,
}

[System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
public interface IAsyncTerminalService {
    
    [System.ServiceModel.OperationContractAttribute()]
    string CurrentVersion();
    
    [System.ServiceModel.OperationContractAttribute()]
    bool IsAvailable();
    
    [System.ServiceModel.OperationContractAttribute()]
    UpdateRequiredResult UpdateRequired();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetServerTimeResult GetDatabaseServerDateTime();
    
    [System.ServiceModel.OperationContractAttribute()]
    ResultCode UpdateSystemInfo(SystemInfo Info);
    
    [System.ServiceModel.OperationContractAttribute()]
    UpdateEmployeeResult UpdateEmployee(Employee Employee);
    
    [System.ServiceModel.OperationContractAttribute()]
    AddEmployeeResult AddEmployee(string SupervisorId, Employee Employee);
    
    [System.ServiceModel.OperationContractAttribute()]
    AddPunchResult AddRegistration(Punch Registration, bool UpdateCustomMessage, string SupervisorId);
    
    [System.ServiceModel.OperationContractAttribute()]
    AddOfflinePunchesResult AddOfflinePunches(Punch[] Registrations);
    
    [System.ServiceModel.OperationContractAttribute()]
    ResultCode AddTip(Tip Tip);
    
    [System.ServiceModel.OperationContractAttribute()]
    GetCompanyResult RetrieveCompany();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetLastPunchResult GetLastPunch(string EmployeeGuid);
    
    [System.ServiceModel.OperationContractAttribute()]
    GetEmployeeInquiryResult GetEmployeeInquiry(string employeeGuid);
    
    [System.ServiceModel.OperationContractAttribute()]
    ResultCode DeleteRegistration(Punch registration, string SupervisorEmployeeGuid);
    
    [System.ServiceModel.OperationContractAttribute()]
    GetEmployeeRegistrationsResult RetrieveEmployeeRegistrations(string employeeGuid, System.DateTime date);
    
    [System.ServiceModel.OperationContractAttribute()]
    ResultCode UpdateTerminalVersion(string version);
    
    [System.ServiceModel.OperationContractAttribute()]
    RecoverTerminalRequiredResult RecoverTerminalRequired();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetAudioCuesResult RetrieveAllAudioCues();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetBenefitsResult RetrieveAllBenefits();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetCustomMessagesResult RetrieveAllCustomMessages();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetDayOfWeekObjsResult RetrieveAllDayOfWeekObjs();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetDepartmentsResult RetrieveAllDepartments();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetEmployeesResult RetrieveAllEmployees();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetAllowedDepartmentsResult RetrieveAllEmployeeAllowedDepartments();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetEmployeeBenefitsResult RetrieveAllEmployeeBenefits();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetEmployeeClassesResult RetrieveAllEmployeeClasses();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetEmployeeTypesResult RetrieveAllEmployeeTypes();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetEnvironmentsResult RetrieveAllEnvironments();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetEnvironmentMessageRangesResult RetrieveAllEnvironmentMessageRanges();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetLockoutsResult RetrieveAllLockouts();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetMessagesResult RetrieveAllMessages();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetMessageRangesResult RetrieveAllMessageRanges();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetPayclassesResult RetrieveAllPayClasses();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetSupervisedEmployeesResult RetrieveAllSupervisedEmployees();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetSupervisorCodesResult RetrieveAllSupervisorOverrideCodes();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetTerminalSystemInfoResult RetrieveSystemInfo();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetTipsResult RetrieveAllTips();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetTransactionTypesResult RetrieveAllTransactionTypes();
    
    [System.ServiceModel.OperationContractAttribute()]
    GetWorkedHoursResult RetrieveAllWorkedHours();
    
    [System.ServiceModel.OperationContractAttribute()]
    ResultCode FinalizeSync(System.DateTime ClockUpdateTime, System.DateTime SyncTime);
    
    [System.ServiceModel.OperationContractAttribute()]
    SyncFingerTemplatesResult SyncFingerTemplates(bool IncludeAllTemplates);
    
    [System.ServiceModel.OperationContractAttribute()]
    ResultCode UpdateFingerTemplates(System.DateTime SyncTime, CTFinger[] Fingers);

    [System.ServiceModel.OperationContractAttribute()]
    SyncFaceTemplatesResult SyncFaceTemplates(bool IncludeAllTemplates);
    
    [System.ServiceModel.OperationContractAttribute()]
    ResultCode UpdateFaceTemplates(System.DateTime SyncTime, CTFace[] Faces);
}
}
