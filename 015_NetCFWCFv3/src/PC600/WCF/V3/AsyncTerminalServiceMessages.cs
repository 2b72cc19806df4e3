// Request and response wrappers of IAsyncTerminalService (the V3 generated-code shape), written
// from their callers in AsyncTerminalServiceClient.cs: one XmlSerializer body element per call.
using System.Xml.Serialization;

namespace PC600.WCF.V3 {
    /// <summary>
    /// An empty class still gets an XmlRoot. Serialized, it becomes one empty CurrentVersion
    /// element in the service namespace, and that element alone is the request body.
    /// </summary>
    [XmlRoot("CurrentVersion", Namespace="http://tempuri.org/")]
    public class CurrentVersionRequest {
    }
    /// <summary>
    /// The root name and namespace must match the reply's first body element, because Invoke
    /// deserializes from there. A mismatch makes Deserialize fail.
    /// </summary>
    [XmlRoot("CurrentVersionResponse", Namespace="http://tempuri.org/")]
    public class CurrentVersionResponse {
        /// <summary>
        /// With IsNullable=true, a null string goes out as an xsi:nil element, and a nil reply
        /// element reads back as null.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string CurrentVersionResult;
    }
    /// <summary>
    /// Same empty-body shape as CurrentVersion, because the operation takes no parameters.
    /// </summary>
    [XmlRoot("IsAvailable", Namespace="http://tempuri.org/")]
    public class IsAvailableRequest {
    }
    /// <summary>
    /// The reply root carries the Response suffix, and its single field sits inside it as the
    /// IsAvailableResult element.
    /// </summary>
    [XmlRoot("IsAvailableResponse", Namespace="http://tempuri.org/")]
    public class IsAvailableResponse {
        /// <summary>
        /// A bool can't be null, so IsNullable is left off. If the reply lacks the element, the
        /// field keeps its default, false.
        /// </summary>
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public bool IsAvailableResult;
    }
    [XmlRoot("UpdateRequired", Namespace="http://tempuri.org/")]
    public class UpdateRequiredRequest {
    }
    [XmlRoot("UpdateRequiredResponse", Namespace="http://tempuri.org/")]
    public class UpdateRequiredResponse {
        /// <summary>
        /// The field name, not the type name, is what sets the element name, even where the two
        /// happen to be the same.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public UpdateRequiredResult UpdateRequiredResult;
    }
    [XmlRoot("GetDatabaseServerDateTime", Namespace="http://tempuri.org/")]
    public class GetDatabaseServerDateTimeRequest {
    }
    [XmlRoot("GetDatabaseServerDateTimeResponse", Namespace="http://tempuri.org/")]
    public class GetDatabaseServerDateTimeResponse {
        /// <summary>
        /// The type is GetServerTimeResult, but the element is named
        /// GetDatabaseServerDateTimeResult, after the field, because XmlElement sets no
        /// ElementName.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetServerTimeResult GetDatabaseServerDateTimeResult;
    }
    /// <summary>
    /// Requests with parameters hold one field per parameter, and each field name is the element
    /// name the server reads.
    /// </summary>
    [XmlRoot("UpdateSystemInfo", Namespace="http://tempuri.org/")]
    public class UpdateSystemInfoRequest {
        /// <summary>
        /// Renaming Info would rename the element on the wire and break the call, even though the
        /// C# would still compile.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public SystemInfo Info;
        /// <summary>
        /// XmlSerializer creates objects through a public parameterless constructor, so this one
        /// must stay even if no caller uses it.
        /// </summary>
        public UpdateSystemInfoRequest() {
        }
        /// <summary>
        /// The parameter has the same name as the field, so this.Info is needed to reach the field.
        /// </summary>
        public UpdateSystemInfoRequest(SystemInfo Info) {
            this.Info = Info;
        }
    }
    [XmlRoot("UpdateSystemInfoResponse", Namespace="http://tempuri.org/")]
    public class UpdateSystemInfoResponse {
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode UpdateSystemInfoResult;
    }
    [XmlRoot("UpdateEmployee", Namespace="http://tempuri.org/")]
    public class UpdateEmployeeRequest {
        /// <summary>
        /// IsNullable makes a null Employee appear as a nil element instead of leaving the element
        /// out.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public Employee Employee;
        public UpdateEmployeeRequest() {
        }
        public UpdateEmployeeRequest(Employee Employee) {
            this.Employee = Employee;
        }
    }
    [XmlRoot("UpdateEmployeeResponse", Namespace="http://tempuri.org/")]
    public class UpdateEmployeeResponse {
        /// <summary>
        /// A nil UpdateEmployeeResult in the reply reads back as null, so the caller receives null
        /// rather than an exception.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public UpdateEmployeeResult UpdateEmployeeResult;
    }
    /// <summary>
    /// With two parameters, Order 0 and 1 place SupervisorId before Employee in the body, the
    /// sequence the server expects.
    /// </summary>
    [XmlRoot("AddEmployee", Namespace="http://tempuri.org/")]
    public class AddEmployeeRequest {
        /// <summary>
        /// SupervisorId is the first child element of AddEmployee and is written as nil when null.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string SupervisorId;
        /// <summary>
        /// Swapping the Order values would swap the two elements on the wire while the constructor
        /// still compiles unchanged.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        public Employee Employee;
        public AddEmployeeRequest() {
        }
        /// <summary>
        /// The arguments follow the Order attributes, so reading the constructor shows the body
        /// order.
        /// </summary>
        public AddEmployeeRequest(string SupervisorId, Employee Employee) {
            this.SupervisorId = SupervisorId;
            this.Employee = Employee;
        }
    }
    [XmlRoot("AddEmployeeResponse", Namespace="http://tempuri.org/")]
    public class AddEmployeeResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public AddEmployeeResult AddEmployeeResult;
    }
    /// <summary>
    /// Three parameters, sent in Order sequence: Registration, UpdateCustomMessage, SupervisorId.
    /// </summary>
    [XmlRoot("AddRegistration", Namespace="http://tempuri.org/")]
    public class AddRegistrationRequest {
        /// <summary>
        /// The field holds a Punch, but the element is named Registration after the field, not
        /// after the type.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public Punch Registration;
        /// <summary>
        /// A bool is always written, false included, so the server always receives
        /// UpdateCustomMessage.
        /// </summary>
        [XmlElement(Namespace="http://tempuri.org/", Order=1)]
        public bool UpdateCustomMessage;
        /// <summary>
        /// A null SupervisorId is sent as a nil element rather than being dropped.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=2)]
        public string SupervisorId;
        public AddRegistrationRequest() {
        }
        /// <summary>
        /// The constructor arguments follow the same order as the Order attributes.
        /// </summary>
        public AddRegistrationRequest(Punch Registration, bool UpdateCustomMessage, string SupervisorId) {
            this.Registration = Registration;
            this.UpdateCustomMessage = UpdateCustomMessage;
            this.SupervisorId = SupervisorId;
        }
    }
    [XmlRoot("AddRegistrationResponse", Namespace="http://tempuri.org/")]
    public class AddRegistrationResponse {
        /// <summary>
        /// The reply type is AddPunchResult, while the element name AddRegistrationResult comes
        /// from the field.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public AddPunchResult AddRegistrationResult;
    }
    [XmlRoot("AddOfflinePunches", Namespace="http://tempuri.org/")]
    public class AddOfflinePunchesRequest {
        /// <summary>
        /// XmlArray writes a Registrations wrapper in the service namespace. XmlArrayItem places
        /// each item, a Punch element named after its type, in a separate data-contract namespace.
        /// </summary>
        [XmlArray(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Punch[] Registrations;
        public AddOfflinePunchesRequest() {
        }
        /// <summary>
        /// A null array is sent as a nil Registrations element, and an empty array as an empty
        /// wrapper with no items.
        /// </summary>
        public AddOfflinePunchesRequest(Punch[] Registrations) {
            this.Registrations = Registrations;
        }
    }
    [XmlRoot("AddOfflinePunchesResponse", Namespace="http://tempuri.org/")]
    public class AddOfflinePunchesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public AddOfflinePunchesResult AddOfflinePunchesResult;
    }
    [XmlRoot("AddTip", Namespace="http://tempuri.org/")]
    public class AddTipRequest {
        /// <summary>
        /// A null Tip is sent as a nil element, the same rule as for the other class-typed fields.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public Tip Tip;
        public AddTipRequest() {
        }
        public AddTipRequest(Tip Tip) {
            this.Tip = Tip;
        }
    }
    [XmlRoot("AddTipResponse", Namespace="http://tempuri.org/")]
    public class AddTipResponse {
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode AddTipResult;
    }
    [XmlRoot("RetrieveCompany", Namespace="http://tempuri.org/")]
    public class RetrieveCompanyRequest {
    }
    [XmlRoot("RetrieveCompanyResponse", Namespace="http://tempuri.org/")]
    public class RetrieveCompanyResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetCompanyResult RetrieveCompanyResult;
    }
    [XmlRoot("GetLastPunch", Namespace="http://tempuri.org/")]
    public class GetLastPunchRequest {
        /// <summary>
        /// EmployeeGuid is sent as plain text, and nothing here checks that it holds a GUID.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string EmployeeGuid;
        public GetLastPunchRequest() {
        }
        /// <summary>
        /// The string is assigned as given; null is allowed and goes out as nil.
        /// </summary>
        public GetLastPunchRequest(string EmployeeGuid) {
            this.EmployeeGuid = EmployeeGuid;
        }
    }
    [XmlRoot("GetLastPunchResponse", Namespace="http://tempuri.org/")]
    public class GetLastPunchResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetLastPunchResult GetLastPunchResult;
    }
    [XmlRoot("GetEmployeeInquiry", Namespace="http://tempuri.org/")]
    public class GetEmployeeInquiryRequest {
        /// <summary>
        /// This field is spelled employeeGuid in lower case, while GetLastPunch uses EmployeeGuid.
        /// XML names are case-sensitive, so each spelling must stay exactly as the server expects.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string employeeGuid;
        public GetEmployeeInquiryRequest() {
        }
        public GetEmployeeInquiryRequest(string employeeGuid) {
            this.employeeGuid = employeeGuid;
        }
    }
    [XmlRoot("GetEmployeeInquiryResponse", Namespace="http://tempuri.org/")]
    public class GetEmployeeInquiryResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetEmployeeInquiryResult GetEmployeeInquiryResult;
    }
    [XmlRoot("DeleteRegistration", Namespace="http://tempuri.org/")]
    public class DeleteRegistrationRequest {
        /// <summary>
        /// registration is lower case here too, unlike AddRegistration's Registration, and changing
        /// the case changes the element name.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public Punch registration;
        /// <summary>
        /// Order places the supervisor's GUID after the punch.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        public string SupervisorEmployeeGuid;
        public DeleteRegistrationRequest() {
        }
        public DeleteRegistrationRequest(Punch registration, string SupervisorEmployeeGuid) {
            this.registration = registration;
            this.SupervisorEmployeeGuid = SupervisorEmployeeGuid;
        }
    }
    [XmlRoot("DeleteRegistrationResponse", Namespace="http://tempuri.org/")]
    public class DeleteRegistrationResponse {
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode DeleteRegistrationResult;
    }
    [XmlRoot("RetrieveEmployeeRegistrations", Namespace="http://tempuri.org/")]
    public class RetrieveEmployeeRegistrationsRequest {
        /// <summary>
        /// The employee GUID comes first and the date second, following Order 0 and 1.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string employeeGuid;
        /// <summary>
        /// DateTime is a value type, so there is no IsNullable. The date element is always written,
        /// in XML Schema dateTime form.
        /// </summary>
        [XmlElement(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime date;
        public RetrieveEmployeeRegistrationsRequest() {
        }
        public RetrieveEmployeeRegistrationsRequest(string employeeGuid, System.DateTime date) {
            this.employeeGuid = employeeGuid;
            // The date is stored unchanged; it is turned into text only when XmlSerializer writes
            // it.
            this.date = date;
        }
    }
    [XmlRoot("RetrieveEmployeeRegistrationsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveEmployeeRegistrationsResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetEmployeeRegistrationsResult RetrieveEmployeeRegistrationsResult;
    }
    [XmlRoot("UpdateTerminalVersion", Namespace="http://tempuri.org/")]
    public class UpdateTerminalVersionRequest {
        /// <summary>
        /// The version goes out as free text, or as nil when it is null.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string version;
        public UpdateTerminalVersionRequest() {
        }
        public UpdateTerminalVersionRequest(string version) {
            this.version = version;
        }
    }
    [XmlRoot("UpdateTerminalVersionResponse", Namespace="http://tempuri.org/")]
    public class UpdateTerminalVersionResponse {
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode UpdateTerminalVersionResult;
    }
    /// <summary>
    /// Another parameterless operation; its reply carries a RecoverTerminalRequiredResult element
    /// or nil.
    /// </summary>
    [XmlRoot("RecoverTerminalRequired", Namespace="http://tempuri.org/")]
    public class RecoverTerminalRequiredRequest {
    }
    [XmlRoot("RecoverTerminalRequiredResponse", Namespace="http://tempuri.org/")]
    public class RecoverTerminalRequiredResponse {
        /// <summary>
        /// A nil element here leaves RecoverTerminalRequiredResult null for the caller.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public RecoverTerminalRequiredResult RecoverTerminalRequiredResult;
    }
    /// <summary>
    /// From here on, each RetrieveAll request takes no parameters and is an empty root element.
    /// Each reply holds a single result element named after its field.
    /// </summary>
    [XmlRoot("RetrieveAllAudioCues", Namespace="http://tempuri.org/")]
    public class RetrieveAllAudioCuesRequest {
    }
    [XmlRoot("RetrieveAllAudioCuesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllAudioCuesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetAudioCuesResult RetrieveAllAudioCuesResult;
    }
    [XmlRoot("RetrieveAllBenefits", Namespace="http://tempuri.org/")]
    public class RetrieveAllBenefitsRequest {
    }
    [XmlRoot("RetrieveAllBenefitsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllBenefitsResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetBenefitsResult RetrieveAllBenefitsResult;
    }
    [XmlRoot("RetrieveAllCustomMessages", Namespace="http://tempuri.org/")]
    public class RetrieveAllCustomMessagesRequest {
    }
    [XmlRoot("RetrieveAllCustomMessagesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllCustomMessagesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetCustomMessagesResult RetrieveAllCustomMessagesResult;
    }
    [XmlRoot("RetrieveAllDayOfWeekObjs", Namespace="http://tempuri.org/")]
    public class RetrieveAllDayOfWeekObjsRequest {
    }
    [XmlRoot("RetrieveAllDayOfWeekObjsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllDayOfWeekObjsResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetDayOfWeekObjsResult RetrieveAllDayOfWeekObjsResult;
    }
    [XmlRoot("RetrieveAllDepartments", Namespace="http://tempuri.org/")]
    public class RetrieveAllDepartmentsRequest {
    }
    [XmlRoot("RetrieveAllDepartmentsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllDepartmentsResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetDepartmentsResult RetrieveAllDepartmentsResult;
    }
    [XmlRoot("RetrieveAllEmployees", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeesRequest {
    }
    [XmlRoot("RetrieveAllEmployeesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetEmployeesResult RetrieveAllEmployeesResult;
    }
    [XmlRoot("RetrieveAllEmployeeAllowedDepartments", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeeAllowedDepartmentsRequest {
    }
    [XmlRoot("RetrieveAllEmployeeAllowedDepartmentsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeeAllowedDepartmentsResponse {
        /// <summary>
        /// The type name GetAllowedDepartmentsResult drops Employee and RetrieveAll, but only the
        /// field name RetrieveAllEmployeeAllowedDepartmentsResult reaches the wire.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetAllowedDepartmentsResult RetrieveAllEmployeeAllowedDepartmentsResult;
    }
    [XmlRoot("RetrieveAllEmployeeBenefits", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeeBenefitsRequest {
    }
    [XmlRoot("RetrieveAllEmployeeBenefitsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeeBenefitsResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetEmployeeBenefitsResult RetrieveAllEmployeeBenefitsResult;
    }
    [XmlRoot("RetrieveAllEmployeeClasses", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeeClassesRequest {
    }
    [XmlRoot("RetrieveAllEmployeeClassesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeeClassesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetEmployeeClassesResult RetrieveAllEmployeeClassesResult;
    }
    [XmlRoot("RetrieveAllEmployeeTypes", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeeTypesRequest {
    }
    [XmlRoot("RetrieveAllEmployeeTypesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllEmployeeTypesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetEmployeeTypesResult RetrieveAllEmployeeTypesResult;
    }
    [XmlRoot("RetrieveAllEnvironments", Namespace="http://tempuri.org/")]
    public class RetrieveAllEnvironmentsRequest {
    }
    [XmlRoot("RetrieveAllEnvironmentsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllEnvironmentsResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetEnvironmentsResult RetrieveAllEnvironmentsResult;
    }
    [XmlRoot("RetrieveAllEnvironmentMessageRanges", Namespace="http://tempuri.org/")]
    public class RetrieveAllEnvironmentMessageRangesRequest {
    }
    [XmlRoot("RetrieveAllEnvironmentMessageRangesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllEnvironmentMessageRangesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetEnvironmentMessageRangesResult RetrieveAllEnvironmentMessageRangesResult;
    }
    [XmlRoot("RetrieveAllLockouts", Namespace="http://tempuri.org/")]
    public class RetrieveAllLockoutsRequest {
    }
    [XmlRoot("RetrieveAllLockoutsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllLockoutsResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetLockoutsResult RetrieveAllLockoutsResult;
    }
    [XmlRoot("RetrieveAllMessages", Namespace="http://tempuri.org/")]
    public class RetrieveAllMessagesRequest {
    }
    [XmlRoot("RetrieveAllMessagesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllMessagesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetMessagesResult RetrieveAllMessagesResult;
    }
    [XmlRoot("RetrieveAllMessageRanges", Namespace="http://tempuri.org/")]
    public class RetrieveAllMessageRangesRequest {
    }
    [XmlRoot("RetrieveAllMessageRangesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllMessageRangesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetMessageRangesResult RetrieveAllMessageRangesResult;
    }
    [XmlRoot("RetrieveAllPayClasses", Namespace="http://tempuri.org/")]
    public class RetrieveAllPayClassesRequest {
    }
    [XmlRoot("RetrieveAllPayClassesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllPayClassesResponse {
        /// <summary>
        /// The type is spelled GetPayclassesResult, with a lower-case c, against the operation's
        /// PayClasses. Only the field name is sent as the element, so the type's spelling doesn't
        /// change the wire format.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetPayclassesResult RetrieveAllPayClassesResult;
    }
    [XmlRoot("RetrieveAllSupervisedEmployees", Namespace="http://tempuri.org/")]
    public class RetrieveAllSupervisedEmployeesRequest {
    }
    [XmlRoot("RetrieveAllSupervisedEmployeesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllSupervisedEmployeesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetSupervisedEmployeesResult RetrieveAllSupervisedEmployeesResult;
    }
    [XmlRoot("RetrieveAllSupervisorOverrideCodes", Namespace="http://tempuri.org/")]
    public class RetrieveAllSupervisorOverrideCodesRequest {
    }
    [XmlRoot("RetrieveAllSupervisorOverrideCodesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllSupervisorOverrideCodesResponse {
        /// <summary>
        /// GetSupervisorCodesResult is the type, while the element keeps the longer field name
        /// RetrieveAllSupervisorOverrideCodesResult.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetSupervisorCodesResult RetrieveAllSupervisorOverrideCodesResult;
    }
    [XmlRoot("RetrieveSystemInfo", Namespace="http://tempuri.org/")]
    public class RetrieveSystemInfoRequest {
    }
    [XmlRoot("RetrieveSystemInfoResponse", Namespace="http://tempuri.org/")]
    public class RetrieveSystemInfoResponse {
        /// <summary>
        /// A nil element in the reply leaves RetrieveSystemInfoResult null for the caller to
        /// handle.
        /// </summary>
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetTerminalSystemInfoResult RetrieveSystemInfoResult;
    }
    [XmlRoot("RetrieveAllTips", Namespace="http://tempuri.org/")]
    public class RetrieveAllTipsRequest {
    }
    [XmlRoot("RetrieveAllTipsResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllTipsResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetTipsResult RetrieveAllTipsResult;
    }
    [XmlRoot("RetrieveAllTransactionTypes", Namespace="http://tempuri.org/")]
    public class RetrieveAllTransactionTypesRequest {
    }
    [XmlRoot("RetrieveAllTransactionTypesResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllTransactionTypesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetTransactionTypesResult RetrieveAllTransactionTypesResult;
    }
    [XmlRoot("RetrieveAllWorkedHours", Namespace="http://tempuri.org/")]
    public class RetrieveAllWorkedHoursRequest {
    }
    [XmlRoot("RetrieveAllWorkedHoursResponse", Namespace="http://tempuri.org/")]
    public class RetrieveAllWorkedHoursResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public GetWorkedHoursResult RetrieveAllWorkedHoursResult;
    }
    /// <summary>
    /// Two DateTime parameters, sent as ClockUpdateTime then SyncTime by their Order values.
    /// </summary>
    [XmlRoot("FinalizeSync", Namespace="http://tempuri.org/")]
    public class FinalizeSyncRequest {
        /// <summary>
        /// A DateTime can't be null, so both elements are always sent. A field never assigned goes
        /// out as DateTime's minimum value rather than being left out.
        /// </summary>
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime ClockUpdateTime;
        [XmlElement(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime SyncTime;
        /// <summary>
        /// The parameterless constructor is for XmlSerializer and leaves both times at their
        /// default until they are set.
        /// </summary>
        public FinalizeSyncRequest() {
        }
        /// <summary>
        /// The argument order matches Order, so swapping the two arguments at a call site swaps the
        /// times on the wire without a compile error.
        /// </summary>
        public FinalizeSyncRequest(System.DateTime ClockUpdateTime, System.DateTime SyncTime) {
            this.ClockUpdateTime = ClockUpdateTime;
            this.SyncTime = SyncTime;
        }
    }
    [XmlRoot("FinalizeSyncResponse", Namespace="http://tempuri.org/")]
    public class FinalizeSyncResponse {
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode FinalizeSyncResult;
    }
    [XmlRoot("SyncFingerTemplates", Namespace="http://tempuri.org/")]
    public class SyncFingerTemplatesRequest {
        /// <summary>
        /// IncludeAllTemplates is a bool and is always written, so false is sent explicitly rather
        /// than omitted.
        /// </summary>
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public bool IncludeAllTemplates;
        public SyncFingerTemplatesRequest() {
        }
        public SyncFingerTemplatesRequest(bool IncludeAllTemplates) {
            this.IncludeAllTemplates = IncludeAllTemplates;
        }
    }
    [XmlRoot("SyncFingerTemplatesResponse", Namespace="http://tempuri.org/")]
    public class SyncFingerTemplatesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public SyncFingerTemplatesResult SyncFingerTemplatesResult;
    }
    [XmlRoot("UpdateFingerTemplates", Namespace="http://tempuri.org/")]
    public class UpdateFingerTemplatesRequest {
        /// <summary>
        /// SyncTime has Order 0, so it comes before the Fingers array in the body.
        /// </summary>
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime SyncTime;
        /// <summary>
        /// Array items use a CTFinger data-contract namespace, which differs from the Punch
        /// namespace in AddOfflinePunches. Each item element is named CTFinger after its type.
        /// </summary>
        [XmlArray(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.CTFingerPC600Entity")]
        public CTFinger[] Fingers;
        public UpdateFingerTemplatesRequest() {
        }
        /// <summary>
        /// The arguments follow the Order: the sync time first, then the templates.
        /// </summary>
        public UpdateFingerTemplatesRequest(System.DateTime SyncTime, CTFinger[] Fingers) {
            this.SyncTime = SyncTime;
            this.Fingers = Fingers;
        }
    }
    [XmlRoot("UpdateFingerTemplatesResponse", Namespace="http://tempuri.org/")]
    public class UpdateFingerTemplatesResponse {
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode UpdateFingerTemplatesResult;
    }
    [XmlRoot("SyncFaceTemplates", Namespace="http://tempuri.org/")]
    public class SyncFaceTemplatesRequest {
        /// <summary>
        /// Same bool rule as SyncFingerTemplates: false is sent, not omitted.
        /// </summary>
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public bool IncludeAllTemplates;
        public SyncFaceTemplatesRequest() {
        }
        public SyncFaceTemplatesRequest(bool IncludeAllTemplates) {
            this.IncludeAllTemplates = IncludeAllTemplates;
        }
    }
    [XmlRoot("SyncFaceTemplatesResponse", Namespace="http://tempuri.org/")]
    public class SyncFaceTemplatesResponse {
        [XmlElement(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public SyncFaceTemplatesResult SyncFaceTemplatesResult;
    }
    [XmlRoot("UpdateFaceTemplates", Namespace="http://tempuri.org/")]
    public class UpdateFaceTemplatesRequest {
        /// <summary>
        /// As with the finger templates, SyncTime is written first and always, since a DateTime
        /// can't be null.
        /// </summary>
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public System.DateTime SyncTime;
        /// <summary>
        /// Each item element is named CTFace and sits in the CTFace data-contract namespace, not in
        /// the finger templates' namespace.
        /// </summary>
        [XmlArray(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [XmlArrayItem(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.CTFacePC600Entity")]
        public CTFace[] Faces;
        public UpdateFaceTemplatesRequest() {
        }
        /// <summary>
        /// The arguments follow the Order: the sync time first, then the face templates.
        /// </summary>
        public UpdateFaceTemplatesRequest(System.DateTime SyncTime, CTFace[] Faces) {
            this.SyncTime = SyncTime;
            // The array reference is kept as given, and a null array is serialized as a nil Faces
            // element.
            this.Faces = Faces;
        }
    }
    [XmlRoot("UpdateFaceTemplatesResponse", Namespace="http://tempuri.org/")]
    public class UpdateFaceTemplatesResponse {
        [XmlElement(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode UpdateFaceTemplatesResult;
    }
}
