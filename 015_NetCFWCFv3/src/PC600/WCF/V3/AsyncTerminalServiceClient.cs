#pragma warning disable 1591

namespace PC600.WCF.V3 {
    

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AsyncTerminalServiceClient : Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>, IAsyncTerminalService {
        
        public AsyncTerminalServiceClient() : 
                this(CreateDefaultBinding(), EndpointAddress) {
        }
        
        public AsyncTerminalServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
			this.addProtectionRequirements(binding);
        }
        
        private CurrentVersionResponse CurrentVersion(CurrentVersionRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/CurrentVersion";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/CurrentVersionResponse";
            invokeInfo.ResponseIsWrapped = true;
            CurrentVersionResponse retVal = base.Invoke<CurrentVersionRequest, CurrentVersionResponse>(invokeInfo, request);
            return retVal;
        }
        
        public string CurrentVersion() {
            CurrentVersionRequest inValue = new CurrentVersionRequest();
            CurrentVersionResponse retVal = this.CurrentVersion(inValue);
            return retVal.CurrentVersionResult;
        }
        
        private IsAvailableResponse IsAvailable(IsAvailableRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/IsAvailable";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/IsAvailableResponse";
            invokeInfo.ResponseIsWrapped = true;
            IsAvailableResponse retVal = base.Invoke<IsAvailableRequest, IsAvailableResponse>(invokeInfo, request);
            return retVal;
        }
        
        public bool IsAvailable() {
            IsAvailableRequest inValue = new IsAvailableRequest();
            IsAvailableResponse retVal = this.IsAvailable(inValue);
            return retVal.IsAvailableResult;
        }
        
        private UpdateRequiredResponse UpdateRequired(UpdateRequiredRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/UpdateRequired";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/UpdateRequiredResponse";
            invokeInfo.ResponseIsWrapped = true;
            UpdateRequiredResponse retVal = base.Invoke<UpdateRequiredRequest, UpdateRequiredResponse>(invokeInfo, request);
            return retVal;
        }
        
        public UpdateRequiredResult UpdateRequired() {
            UpdateRequiredRequest inValue = new UpdateRequiredRequest();
            UpdateRequiredResponse retVal = this.UpdateRequired(inValue);
            return retVal.UpdateRequiredResult;
        }
        
        private GetDatabaseServerDateTimeResponse GetDatabaseServerDateTime(GetDatabaseServerDateTimeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/GetDatabaseServerDateTime";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/GetDatabaseServerDateTimeResponse";
            invokeInfo.ResponseIsWrapped = true;
            GetDatabaseServerDateTimeResponse retVal = base.Invoke<GetDatabaseServerDateTimeRequest, GetDatabaseServerDateTimeResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetServerTimeResult GetDatabaseServerDateTime() {
            GetDatabaseServerDateTimeRequest inValue = new GetDatabaseServerDateTimeRequest();
            GetDatabaseServerDateTimeResponse retVal = this.GetDatabaseServerDateTime(inValue);
            return retVal.GetDatabaseServerDateTimeResult;
        }
        
        private UpdateSystemInfoResponse UpdateSystemInfo(UpdateSystemInfoRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/UpdateSystemInfo";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/UpdateSystemInfoResponse";
            invokeInfo.ResponseIsWrapped = true;
            UpdateSystemInfoResponse retVal = base.Invoke<UpdateSystemInfoRequest, UpdateSystemInfoResponse>(invokeInfo, request);
            return retVal;
        }
        
        public ResultCode UpdateSystemInfo(SystemInfo Info) {
            UpdateSystemInfoRequest inValue = new UpdateSystemInfoRequest(Info);
            UpdateSystemInfoResponse retVal = this.UpdateSystemInfo(inValue);
            return retVal.UpdateSystemInfoResult;
        }
        
        private UpdateEmployeeResponse UpdateEmployee(UpdateEmployeeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/UpdateEmployee";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/UpdateEmployeeResponse";
            invokeInfo.ResponseIsWrapped = true;
            UpdateEmployeeResponse retVal = base.Invoke<UpdateEmployeeRequest, UpdateEmployeeResponse>(invokeInfo, request);
            return retVal;
        }
        
        public UpdateEmployeeResult UpdateEmployee(Employee Employee) {
            UpdateEmployeeRequest inValue = new UpdateEmployeeRequest(Employee);
            UpdateEmployeeResponse retVal = this.UpdateEmployee(inValue);
            return retVal.UpdateEmployeeResult;
        }
        
        private AddEmployeeResponse AddEmployee(AddEmployeeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/AddEmployee";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/AddEmployeeResponse";
            invokeInfo.ResponseIsWrapped = true;
            AddEmployeeResponse retVal = base.Invoke<AddEmployeeRequest, AddEmployeeResponse>(invokeInfo, request);
            return retVal;
        }
        
        public AddEmployeeResult AddEmployee(string SupervisorId, Employee Employee) {
            AddEmployeeRequest inValue = new AddEmployeeRequest(SupervisorId, Employee);
            AddEmployeeResponse retVal = this.AddEmployee(inValue);
            return retVal.AddEmployeeResult;
        }
        
        private AddRegistrationResponse AddRegistration(AddRegistrationRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/AddRegistration";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/AddRegistrationResponse";
            invokeInfo.ResponseIsWrapped = true;
            AddRegistrationResponse retVal = base.Invoke<AddRegistrationRequest, AddRegistrationResponse>(invokeInfo, request);
            return retVal;
        }
        
        public AddPunchResult AddRegistration(Punch Registration, bool UpdateCustomMessage, string SupervisorId) {
            AddRegistrationRequest inValue = new AddRegistrationRequest(Registration, UpdateCustomMessage, SupervisorId);
            AddRegistrationResponse retVal = this.AddRegistration(inValue);
            return retVal.AddRegistrationResult;
        }
        
        private AddOfflinePunchesResponse AddOfflinePunches(AddOfflinePunchesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/AddOfflinePunches";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/AddOfflinePunchesResponse";
            invokeInfo.ResponseIsWrapped = true;
            AddOfflinePunchesResponse retVal = base.Invoke<AddOfflinePunchesRequest, AddOfflinePunchesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public AddOfflinePunchesResult AddOfflinePunches(Punch[] Registrations) {
            AddOfflinePunchesRequest inValue = new AddOfflinePunchesRequest(Registrations);
            AddOfflinePunchesResponse retVal = this.AddOfflinePunches(inValue);
            return retVal.AddOfflinePunchesResult;
        }
        
        private AddTipResponse AddTip(AddTipRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/AddTip";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/AddTipResponse";
            invokeInfo.ResponseIsWrapped = true;
            AddTipResponse retVal = base.Invoke<AddTipRequest, AddTipResponse>(invokeInfo, request);
            return retVal;
        }
        
        public ResultCode AddTip(Tip Tip) {
            AddTipRequest inValue = new AddTipRequest(Tip);
            AddTipResponse retVal = this.AddTip(inValue);
            return retVal.AddTipResult;
        }
        
        private RetrieveCompanyResponse RetrieveCompany(RetrieveCompanyRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveCompany";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveCompanyResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveCompanyResponse retVal = base.Invoke<RetrieveCompanyRequest, RetrieveCompanyResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetCompanyResult RetrieveCompany() {
            RetrieveCompanyRequest inValue = new RetrieveCompanyRequest();
            RetrieveCompanyResponse retVal = this.RetrieveCompany(inValue);
            return retVal.RetrieveCompanyResult;
        }
        
        private GetLastPunchResponse GetLastPunch(GetLastPunchRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/GetLastPunch";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/GetLastPunchResponse";
            invokeInfo.ResponseIsWrapped = true;
            GetLastPunchResponse retVal = base.Invoke<GetLastPunchRequest, GetLastPunchResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetLastPunchResult GetLastPunch(string EmployeeGuid) {
            GetLastPunchRequest inValue = new GetLastPunchRequest(EmployeeGuid);
            GetLastPunchResponse retVal = this.GetLastPunch(inValue);
            return retVal.GetLastPunchResult;
        }
        
        private GetEmployeeInquiryResponse GetEmployeeInquiry(GetEmployeeInquiryRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/GetEmployeeInquiry";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/GetEmployeeInquiryResponse";
            invokeInfo.ResponseIsWrapped = true;
            GetEmployeeInquiryResponse retVal = base.Invoke<GetEmployeeInquiryRequest, GetEmployeeInquiryResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetEmployeeInquiryResult GetEmployeeInquiry(string employeeGuid) {
            GetEmployeeInquiryRequest inValue = new GetEmployeeInquiryRequest(employeeGuid);
            GetEmployeeInquiryResponse retVal = this.GetEmployeeInquiry(inValue);
            return retVal.GetEmployeeInquiryResult;
        }
        
        private DeleteRegistrationResponse DeleteRegistration(DeleteRegistrationRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/DeleteRegistration";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/DeleteRegistrationResponse";
            invokeInfo.ResponseIsWrapped = true;
            DeleteRegistrationResponse retVal = base.Invoke<DeleteRegistrationRequest, DeleteRegistrationResponse>(invokeInfo, request);
            return retVal;
        }
        
        public ResultCode DeleteRegistration(Punch registration, string SupervisorEmployeeGuid) {
            DeleteRegistrationRequest inValue = new DeleteRegistrationRequest(registration, SupervisorEmployeeGuid);
            DeleteRegistrationResponse retVal = this.DeleteRegistration(inValue);
            return retVal.DeleteRegistrationResult;
        }
        
        private RetrieveEmployeeRegistrationsResponse RetrieveEmployeeRegistrations(RetrieveEmployeeRegistrationsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveEmployeeRegistrations";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveEmployeeRegistrationsResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveEmployeeRegistrationsResponse retVal = base.Invoke<RetrieveEmployeeRegistrationsRequest, RetrieveEmployeeRegistrationsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetEmployeeRegistrationsResult RetrieveEmployeeRegistrations(string employeeGuid, System.DateTime date) {
            RetrieveEmployeeRegistrationsRequest inValue = new RetrieveEmployeeRegistrationsRequest(employeeGuid, date);
            RetrieveEmployeeRegistrationsResponse retVal = this.RetrieveEmployeeRegistrations(inValue);
            return retVal.RetrieveEmployeeRegistrationsResult;
        }
        
        private UpdateTerminalVersionResponse UpdateTerminalVersion(UpdateTerminalVersionRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/UpdateTerminalVersion";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/UpdateTerminalVersionResponse";
            invokeInfo.ResponseIsWrapped = true;
            UpdateTerminalVersionResponse retVal = base.Invoke<UpdateTerminalVersionRequest, UpdateTerminalVersionResponse>(invokeInfo, request);
            return retVal;
        }
        
        public ResultCode UpdateTerminalVersion(string version) {
            UpdateTerminalVersionRequest inValue = new UpdateTerminalVersionRequest(version);
            UpdateTerminalVersionResponse retVal = this.UpdateTerminalVersion(inValue);
            return retVal.UpdateTerminalVersionResult;
        }
        
        private RecoverTerminalRequiredResponse RecoverTerminalRequired(RecoverTerminalRequiredRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RecoverTerminalRequired";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RecoverTerminalRequiredResponse";
            invokeInfo.ResponseIsWrapped = true;
            RecoverTerminalRequiredResponse retVal = base.Invoke<RecoverTerminalRequiredRequest, RecoverTerminalRequiredResponse>(invokeInfo, request);
            return retVal;
        }
        
        public RecoverTerminalRequiredResult RecoverTerminalRequired() {
            RecoverTerminalRequiredRequest inValue = new RecoverTerminalRequiredRequest();
            RecoverTerminalRequiredResponse retVal = this.RecoverTerminalRequired(inValue);
            return retVal.RecoverTerminalRequiredResult;
        }
        
        private RetrieveAllAudioCuesResponse RetrieveAllAudioCues(RetrieveAllAudioCuesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllAudioCues";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllAudioCuesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllAudioCuesResponse retVal = base.Invoke<RetrieveAllAudioCuesRequest, RetrieveAllAudioCuesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetAudioCuesResult RetrieveAllAudioCues() {
            RetrieveAllAudioCuesRequest inValue = new RetrieveAllAudioCuesRequest();
            RetrieveAllAudioCuesResponse retVal = this.RetrieveAllAudioCues(inValue);
            return retVal.RetrieveAllAudioCuesResult;
        }
        
        private RetrieveAllBenefitsResponse RetrieveAllBenefits(RetrieveAllBenefitsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllBenefits";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllBenefitsResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllBenefitsResponse retVal = base.Invoke<RetrieveAllBenefitsRequest, RetrieveAllBenefitsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetBenefitsResult RetrieveAllBenefits() {
            RetrieveAllBenefitsRequest inValue = new RetrieveAllBenefitsRequest();
            RetrieveAllBenefitsResponse retVal = this.RetrieveAllBenefits(inValue);
            return retVal.RetrieveAllBenefitsResult;
        }
        
        private RetrieveAllCustomMessagesResponse RetrieveAllCustomMessages(RetrieveAllCustomMessagesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllCustomMessages";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllCustomMessagesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllCustomMessagesResponse retVal = base.Invoke<RetrieveAllCustomMessagesRequest, RetrieveAllCustomMessagesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetCustomMessagesResult RetrieveAllCustomMessages() {
            RetrieveAllCustomMessagesRequest inValue = new RetrieveAllCustomMessagesRequest();
            RetrieveAllCustomMessagesResponse retVal = this.RetrieveAllCustomMessages(inValue);
            return retVal.RetrieveAllCustomMessagesResult;
        }
        
        private RetrieveAllDayOfWeekObjsResponse RetrieveAllDayOfWeekObjs(RetrieveAllDayOfWeekObjsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllDayOfWeekObjs";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllDayOfWeekObjsResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllDayOfWeekObjsResponse retVal = base.Invoke<RetrieveAllDayOfWeekObjsRequest, RetrieveAllDayOfWeekObjsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetDayOfWeekObjsResult RetrieveAllDayOfWeekObjs() {
            RetrieveAllDayOfWeekObjsRequest inValue = new RetrieveAllDayOfWeekObjsRequest();
            RetrieveAllDayOfWeekObjsResponse retVal = this.RetrieveAllDayOfWeekObjs(inValue);
            return retVal.RetrieveAllDayOfWeekObjsResult;
        }
        
        private RetrieveAllDepartmentsResponse RetrieveAllDepartments(RetrieveAllDepartmentsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllDepartments";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllDepartmentsResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllDepartmentsResponse retVal = base.Invoke<RetrieveAllDepartmentsRequest, RetrieveAllDepartmentsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetDepartmentsResult RetrieveAllDepartments() {
            RetrieveAllDepartmentsRequest inValue = new RetrieveAllDepartmentsRequest();
            RetrieveAllDepartmentsResponse retVal = this.RetrieveAllDepartments(inValue);
            return retVal.RetrieveAllDepartmentsResult;
        }
        
        private RetrieveAllEmployeesResponse RetrieveAllEmployees(RetrieveAllEmployeesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployees";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllEmployeesResponse retVal = base.Invoke<RetrieveAllEmployeesRequest, RetrieveAllEmployeesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetEmployeesResult RetrieveAllEmployees() {
            RetrieveAllEmployeesRequest inValue = new RetrieveAllEmployeesRequest();
            RetrieveAllEmployeesResponse retVal = this.RetrieveAllEmployees(inValue);
            return retVal.RetrieveAllEmployeesResult;
        }
        
        private RetrieveAllEmployeeAllowedDepartmentsResponse RetrieveAllEmployeeAllowedDepartments(RetrieveAllEmployeeAllowedDepartmentsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeAllowedDepartments";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeAllowedDepartmentsResponse" +
                "";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllEmployeeAllowedDepartmentsResponse retVal = base.Invoke<RetrieveAllEmployeeAllowedDepartmentsRequest, RetrieveAllEmployeeAllowedDepartmentsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetAllowedDepartmentsResult RetrieveAllEmployeeAllowedDepartments() {
            RetrieveAllEmployeeAllowedDepartmentsRequest inValue = new RetrieveAllEmployeeAllowedDepartmentsRequest();
            RetrieveAllEmployeeAllowedDepartmentsResponse retVal = this.RetrieveAllEmployeeAllowedDepartments(inValue);
            return retVal.RetrieveAllEmployeeAllowedDepartmentsResult;
        }
        
        private RetrieveAllEmployeeBenefitsResponse RetrieveAllEmployeeBenefits(RetrieveAllEmployeeBenefitsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeBenefits";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeBenefitsResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllEmployeeBenefitsResponse retVal = base.Invoke<RetrieveAllEmployeeBenefitsRequest, RetrieveAllEmployeeBenefitsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetEmployeeBenefitsResult RetrieveAllEmployeeBenefits() {
            RetrieveAllEmployeeBenefitsRequest inValue = new RetrieveAllEmployeeBenefitsRequest();
            RetrieveAllEmployeeBenefitsResponse retVal = this.RetrieveAllEmployeeBenefits(inValue);
            return retVal.RetrieveAllEmployeeBenefitsResult;
        }
        
        private RetrieveAllEmployeeClassesResponse RetrieveAllEmployeeClasses(RetrieveAllEmployeeClassesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeClasses";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeClassesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllEmployeeClassesResponse retVal = base.Invoke<RetrieveAllEmployeeClassesRequest, RetrieveAllEmployeeClassesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetEmployeeClassesResult RetrieveAllEmployeeClasses() {
            RetrieveAllEmployeeClassesRequest inValue = new RetrieveAllEmployeeClassesRequest();
            RetrieveAllEmployeeClassesResponse retVal = this.RetrieveAllEmployeeClasses(inValue);
            return retVal.RetrieveAllEmployeeClassesResult;
        }
        
        private RetrieveAllEmployeeTypesResponse RetrieveAllEmployeeTypes(RetrieveAllEmployeeTypesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeTypes";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeTypesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllEmployeeTypesResponse retVal = base.Invoke<RetrieveAllEmployeeTypesRequest, RetrieveAllEmployeeTypesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetEmployeeTypesResult RetrieveAllEmployeeTypes() {
            RetrieveAllEmployeeTypesRequest inValue = new RetrieveAllEmployeeTypesRequest();
            RetrieveAllEmployeeTypesResponse retVal = this.RetrieveAllEmployeeTypes(inValue);
            return retVal.RetrieveAllEmployeeTypesResult;
        }
        
        private RetrieveAllEnvironmentsResponse RetrieveAllEnvironments(RetrieveAllEnvironmentsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironments";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentsResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllEnvironmentsResponse retVal = base.Invoke<RetrieveAllEnvironmentsRequest, RetrieveAllEnvironmentsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetEnvironmentsResult RetrieveAllEnvironments() {
            RetrieveAllEnvironmentsRequest inValue = new RetrieveAllEnvironmentsRequest();
            RetrieveAllEnvironmentsResponse retVal = this.RetrieveAllEnvironments(inValue);
            return retVal.RetrieveAllEnvironmentsResult;
        }
        
        private RetrieveAllEnvironmentMessageRangesResponse RetrieveAllEnvironmentMessageRanges(RetrieveAllEnvironmentMessageRangesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentMessageRanges";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentMessageRangesResponse" +
                "";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllEnvironmentMessageRangesResponse retVal = base.Invoke<RetrieveAllEnvironmentMessageRangesRequest, RetrieveAllEnvironmentMessageRangesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetEnvironmentMessageRangesResult RetrieveAllEnvironmentMessageRanges() {
            RetrieveAllEnvironmentMessageRangesRequest inValue = new RetrieveAllEnvironmentMessageRangesRequest();
            RetrieveAllEnvironmentMessageRangesResponse retVal = this.RetrieveAllEnvironmentMessageRanges(inValue);
            return retVal.RetrieveAllEnvironmentMessageRangesResult;
        }
        
        private RetrieveAllLockoutsResponse RetrieveAllLockouts(RetrieveAllLockoutsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllLockouts";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllLockoutsResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllLockoutsResponse retVal = base.Invoke<RetrieveAllLockoutsRequest, RetrieveAllLockoutsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetLockoutsResult RetrieveAllLockouts() {
            RetrieveAllLockoutsRequest inValue = new RetrieveAllLockoutsRequest();
            RetrieveAllLockoutsResponse retVal = this.RetrieveAllLockouts(inValue);
            return retVal.RetrieveAllLockoutsResult;
        }
        
        private RetrieveAllMessagesResponse RetrieveAllMessages(RetrieveAllMessagesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllMessages";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllMessagesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllMessagesResponse retVal = base.Invoke<RetrieveAllMessagesRequest, RetrieveAllMessagesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetMessagesResult RetrieveAllMessages() {
            RetrieveAllMessagesRequest inValue = new RetrieveAllMessagesRequest();
            RetrieveAllMessagesResponse retVal = this.RetrieveAllMessages(inValue);
            return retVal.RetrieveAllMessagesResult;
        }
        
        private RetrieveAllMessageRangesResponse RetrieveAllMessageRanges(RetrieveAllMessageRangesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllMessageRanges";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllMessageRangesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllMessageRangesResponse retVal = base.Invoke<RetrieveAllMessageRangesRequest, RetrieveAllMessageRangesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetMessageRangesResult RetrieveAllMessageRanges() {
            RetrieveAllMessageRangesRequest inValue = new RetrieveAllMessageRangesRequest();
            RetrieveAllMessageRangesResponse retVal = this.RetrieveAllMessageRanges(inValue);
            return retVal.RetrieveAllMessageRangesResult;
        }
        
        private RetrieveAllPayClassesResponse RetrieveAllPayClasses(RetrieveAllPayClassesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllPayClasses";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllPayClassesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllPayClassesResponse retVal = base.Invoke<RetrieveAllPayClassesRequest, RetrieveAllPayClassesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetPayclassesResult RetrieveAllPayClasses() {
            RetrieveAllPayClassesRequest inValue = new RetrieveAllPayClassesRequest();
            RetrieveAllPayClassesResponse retVal = this.RetrieveAllPayClasses(inValue);
            return retVal.RetrieveAllPayClassesResult;
        }
        
        private RetrieveAllSupervisedEmployeesResponse RetrieveAllSupervisedEmployees(RetrieveAllSupervisedEmployeesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisedEmployees";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisedEmployeesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllSupervisedEmployeesResponse retVal = base.Invoke<RetrieveAllSupervisedEmployeesRequest, RetrieveAllSupervisedEmployeesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetSupervisedEmployeesResult RetrieveAllSupervisedEmployees() {
            RetrieveAllSupervisedEmployeesRequest inValue = new RetrieveAllSupervisedEmployeesRequest();
            RetrieveAllSupervisedEmployeesResponse retVal = this.RetrieveAllSupervisedEmployees(inValue);
            return retVal.RetrieveAllSupervisedEmployeesResult;
        }
        
        private RetrieveAllSupervisorOverrideCodesResponse RetrieveAllSupervisorOverrideCodes(RetrieveAllSupervisorOverrideCodesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisorOverrideCodes";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisorOverrideCodesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllSupervisorOverrideCodesResponse retVal = base.Invoke<RetrieveAllSupervisorOverrideCodesRequest, RetrieveAllSupervisorOverrideCodesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetSupervisorCodesResult RetrieveAllSupervisorOverrideCodes() {
            RetrieveAllSupervisorOverrideCodesRequest inValue = new RetrieveAllSupervisorOverrideCodesRequest();
            RetrieveAllSupervisorOverrideCodesResponse retVal = this.RetrieveAllSupervisorOverrideCodes(inValue);
            return retVal.RetrieveAllSupervisorOverrideCodesResult;
        }
        
        private RetrieveSystemInfoResponse RetrieveSystemInfo(RetrieveSystemInfoRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveSystemInfo";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveSystemInfoResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveSystemInfoResponse retVal = base.Invoke<RetrieveSystemInfoRequest, RetrieveSystemInfoResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetTerminalSystemInfoResult RetrieveSystemInfo() {
            RetrieveSystemInfoRequest inValue = new RetrieveSystemInfoRequest();
            RetrieveSystemInfoResponse retVal = this.RetrieveSystemInfo(inValue);
            return retVal.RetrieveSystemInfoResult;
        }
        
        private RetrieveAllTipsResponse RetrieveAllTips(RetrieveAllTipsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllTips";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllTipsResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllTipsResponse retVal = base.Invoke<RetrieveAllTipsRequest, RetrieveAllTipsResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetTipsResult RetrieveAllTips() {
            RetrieveAllTipsRequest inValue = new RetrieveAllTipsRequest();
            RetrieveAllTipsResponse retVal = this.RetrieveAllTips(inValue);
            return retVal.RetrieveAllTipsResult;
        }
        
        private RetrieveAllTransactionTypesResponse RetrieveAllTransactionTypes(RetrieveAllTransactionTypesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllTransactionTypes";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllTransactionTypesResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllTransactionTypesResponse retVal = base.Invoke<RetrieveAllTransactionTypesRequest, RetrieveAllTransactionTypesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetTransactionTypesResult RetrieveAllTransactionTypes() {
            RetrieveAllTransactionTypesRequest inValue = new RetrieveAllTransactionTypesRequest();
            RetrieveAllTransactionTypesResponse retVal = this.RetrieveAllTransactionTypes(inValue);
            return retVal.RetrieveAllTransactionTypesResult;
        }
        
        private RetrieveAllWorkedHoursResponse RetrieveAllWorkedHours(RetrieveAllWorkedHoursRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/RetrieveAllWorkedHours";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/RetrieveAllWorkedHoursResponse";
            invokeInfo.ResponseIsWrapped = true;
            RetrieveAllWorkedHoursResponse retVal = base.Invoke<RetrieveAllWorkedHoursRequest, RetrieveAllWorkedHoursResponse>(invokeInfo, request);
            return retVal;
        }
        
        public GetWorkedHoursResult RetrieveAllWorkedHours() {
            RetrieveAllWorkedHoursRequest inValue = new RetrieveAllWorkedHoursRequest();
            RetrieveAllWorkedHoursResponse retVal = this.RetrieveAllWorkedHours(inValue);
            return retVal.RetrieveAllWorkedHoursResult;
        }
        
        private FinalizeSyncResponse FinalizeSync(FinalizeSyncRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/FinalizeSync";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/FinalizeSyncResponse";
            invokeInfo.ResponseIsWrapped = true;
            FinalizeSyncResponse retVal = base.Invoke<FinalizeSyncRequest, FinalizeSyncResponse>(invokeInfo, request);
            return retVal;
        }
        
        public ResultCode FinalizeSync(System.DateTime ClockUpdateTime, System.DateTime SyncTime) {
            FinalizeSyncRequest inValue = new FinalizeSyncRequest(ClockUpdateTime, SyncTime);
            FinalizeSyncResponse retVal = this.FinalizeSync(inValue);
            return retVal.FinalizeSyncResult;
        }
        
        private SyncFingerTemplatesResponse SyncFingerTemplates(SyncFingerTemplatesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/SyncFingerTemplates";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/SyncFingerTemplatesResponse";
            invokeInfo.ResponseIsWrapped = true;
            SyncFingerTemplatesResponse retVal = base.Invoke<SyncFingerTemplatesRequest, SyncFingerTemplatesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public SyncFingerTemplatesResult SyncFingerTemplates(bool IncludeAllTemplates) {
            SyncFingerTemplatesRequest inValue = new SyncFingerTemplatesRequest(IncludeAllTemplates);
            SyncFingerTemplatesResponse retVal = this.SyncFingerTemplates(inValue);
            return retVal.SyncFingerTemplatesResult;
        }
        
        private UpdateFingerTemplatesResponse UpdateFingerTemplates(UpdateFingerTemplatesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/UpdateFingerTemplates";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/UpdateFingerTemplatesResponse";
            invokeInfo.ResponseIsWrapped = true;
            UpdateFingerTemplatesResponse retVal = base.Invoke<UpdateFingerTemplatesRequest, UpdateFingerTemplatesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public ResultCode UpdateFingerTemplates(System.DateTime SyncTime, CTFinger[] Fingers) {
            UpdateFingerTemplatesRequest inValue = new UpdateFingerTemplatesRequest(SyncTime, Fingers);
            UpdateFingerTemplatesResponse retVal = this.UpdateFingerTemplates(inValue);
            return retVal.UpdateFingerTemplatesResult;
        }
        
        private SyncFaceTemplatesResponse SyncFaceTemplates(SyncFaceTemplatesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/SyncFaceTemplates";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/SyncFaceTemplatesResponse";
            invokeInfo.ResponseIsWrapped = true;
            SyncFaceTemplatesResponse retVal = base.Invoke<SyncFaceTemplatesRequest, SyncFaceTemplatesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public SyncFaceTemplatesResult SyncFaceTemplates(bool IncludeAllTemplates) {
            SyncFaceTemplatesRequest inValue = new SyncFaceTemplatesRequest(IncludeAllTemplates);
            SyncFaceTemplatesResponse retVal = this.SyncFaceTemplates(inValue);
            return retVal.SyncFaceTemplatesResult;
        }
        
        private UpdateFaceTemplatesResponse UpdateFaceTemplates(UpdateFaceTemplatesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IAsyncTerminalService/UpdateFaceTemplates";
            invokeInfo.ExtraTypes = new System.Type[] {
                    typeof(WCFResponseBase)};
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IAsyncTerminalService/UpdateFaceTemplatesResponse";
            invokeInfo.ResponseIsWrapped = true;
            UpdateFaceTemplatesResponse retVal = base.Invoke<UpdateFaceTemplatesRequest, UpdateFaceTemplatesResponse>(invokeInfo, request);
            return retVal;
        }
        
        public ResultCode UpdateFaceTemplates(System.DateTime SyncTime, CTFace[] Faces) {
            UpdateFaceTemplatesRequest inValue = new UpdateFaceTemplatesRequest(SyncTime, Faces);
            UpdateFaceTemplatesResponse retVal = this.UpdateFaceTemplates(inValue);
            return retVal.UpdateFaceTemplatesResult;
        }
        
        public static System.ServiceModel.Channels.Binding CreateDefaultBinding() {
            System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
            result.Elements.Add(new System.ServiceModel.Channels.TextMessageEncodingBindingElement(System.ServiceModel.Channels.MessageVersion.Soap11, System.Text.Encoding.UTF8));
            System.ServiceModel.Channels.HttpsTransportBindingElement httpsBindingElement = new System.ServiceModel.Channels.HttpsTransportBindingElement();
            httpsBindingElement.RequireClientCertificate = false;
            result.Elements.Add(httpsBindingElement);
            return result;
        }
        
        private void addProtectionRequirements(System.ServiceModel.Channels.Binding binding) {
            if (!Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.IsSecureMessageBinding(binding)) {
                return;
            }
            System.ServiceModel.Security.ChannelProtectionRequirements requirements = new System.ServiceModel.Security.ChannelProtectionRequirements();
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/CurrentVersion", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/CurrentVersion", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/IsAvailable", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/IsAvailable", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateRequired", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateRequired", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetDatabaseServerDateTime", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetDatabaseServerDateTime", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateSystemInfo", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateSystemInfo", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateEmployee", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateEmployee", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddEmployee", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddEmployee", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddRegistration", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddRegistration", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddOfflinePunches", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddOfflinePunches", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddTip", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddTip", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveCompany", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveCompany", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetLastPunch", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetLastPunch", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetEmployeeInquiry", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetEmployeeInquiry", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/DeleteRegistration", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/DeleteRegistration", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveEmployeeRegistrations", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveEmployeeRegistrations", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateTerminalVersion", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateTerminalVersion", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RecoverTerminalRequired", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RecoverTerminalRequired", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllAudioCues", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllAudioCues", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllBenefits", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllBenefits", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllCustomMessages", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllCustomMessages", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllDayOfWeekObjs", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllDayOfWeekObjs", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllDepartments", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllDepartments", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployees", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployees", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeAllowedDepartments", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeAllowedDepartments", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeBenefits", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeBenefits", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeClasses", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeClasses", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeTypes", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeTypes", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironments", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironments", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentMessageRanges", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentMessageRanges", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllLockouts", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllLockouts", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllMessages", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllMessages", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllMessageRanges", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllMessageRanges", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllPayClasses", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllPayClasses", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisedEmployees", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisedEmployees", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisorOverrideCodes", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisorOverrideCodes", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveSystemInfo", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveSystemInfo", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllTips", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllTips", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllTransactionTypes", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllTransactionTypes", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllWorkedHours", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllWorkedHours", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/FinalizeSync", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/FinalizeSync", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/SyncFingerTemplates", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/SyncFingerTemplates", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateFingerTemplates", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateFingerTemplates", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/SyncFaceTemplates", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/SyncFaceTemplates", requirements.IncomingEncryptionParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateFaceTemplates", requirements.IncomingSignatureParts, true);
            Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateFaceTemplates", requirements.IncomingEncryptionParts, true);
            if ((binding.MessageVersion.Addressing == System.ServiceModel.Channels.AddressingVersion.None)) {
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("*", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("*", requirements.OutgoingEncryptionParts, true);
            }
            else {
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/CurrentVersionResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/CurrentVersionResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/IsAvailableResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/IsAvailableResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateRequiredResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateRequiredResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetDatabaseServerDateTimeResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetDatabaseServerDateTimeResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateSystemInfoResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateSystemInfoResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateEmployeeResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateEmployeeResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddEmployeeResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddEmployeeResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddRegistrationResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddRegistrationResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddOfflinePunchesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddOfflinePunchesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddTipResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/AddTipResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveCompanyResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveCompanyResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetLastPunchResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetLastPunchResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetEmployeeInquiryResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/GetEmployeeInquiryResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/DeleteRegistrationResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/DeleteRegistrationResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveEmployeeRegistrationsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveEmployeeRegistrationsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateTerminalVersionResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateTerminalVersionResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RecoverTerminalRequiredResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RecoverTerminalRequiredResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllAudioCuesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllAudioCuesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllBenefitsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllBenefitsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllCustomMessagesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllCustomMessagesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllDayOfWeekObjsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllDayOfWeekObjsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllDepartmentsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllDepartmentsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeAllowedDepartmentsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeAllowedDepartmentsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeBenefitsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeBenefitsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeClassesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeClassesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeTypesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEmployeeTypesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentMessageRangesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllEnvironmentMessageRangesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllLockoutsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllLockoutsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllMessagesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllMessagesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllMessageRangesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllMessageRangesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllPayClassesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllPayClassesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisedEmployeesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisedEmployeesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisorOverrideCodesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllSupervisorOverrideCodesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveSystemInfoResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveSystemInfoResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllTipsResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllTipsResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllTransactionTypesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllTransactionTypesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllWorkedHoursResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/RetrieveAllWorkedHoursResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/FinalizeSyncResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/FinalizeSyncResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/SyncFingerTemplatesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/SyncFingerTemplatesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateFingerTemplatesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateFingerTemplatesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/SyncFaceTemplatesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/SyncFaceTemplatesResponse", requirements.OutgoingEncryptionParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateFaceTemplatesResponse", requirements.OutgoingSignatureParts, true);
                Microsoft.Tools.ServiceModel.CFClientBase<IAsyncTerminalService>.ApplyProtection("http://tempuri.org/IAsyncTerminalService/UpdateFaceTemplatesResponse", requirements.OutgoingEncryptionParts, true);
            }
            this.Parameters.Add(requirements);
        }
        
        public static System.ServiceModel.EndpointAddress EndpointAddress = new System.ServiceModel.EndpointAddress("https://terminal.dev.vendor.example:7350/v2/AsyncTerminalService.svc");

    }
}

#pragma warning restore 1591
