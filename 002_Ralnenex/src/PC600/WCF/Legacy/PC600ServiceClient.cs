namespace PC600.WCF.Legacy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class PC600ServiceClient : Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>, PC600.WCF.Interfaces.IPC600Service
    {
        public PC600ServiceClient() : this(CreateDefaultBinding(), EndpointAddress) {
        }

        public PC600ServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : base(binding, remoteAddress) {
            addProtectionRequirements(binding);
        }

        private PC600.WCF.Interfaces.CurrentVersionResponse CurrentVersion(PC600.WCF.Interfaces.CurrentVersionRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/CurrentVersion";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/CurrentVersionResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.CurrentVersionResponse result = this.Invoke<PC600.WCF.Interfaces.CurrentVersionRequest, PC600.WCF.Interfaces.CurrentVersionResponse>(invokeInfo, request);
            return result;
        }

        public System.String CurrentVersion() {
            PC600.WCF.Interfaces.CurrentVersionRequest req = new PC600.WCF.Interfaces.CurrentVersionRequest();
            PC600.WCF.Interfaces.CurrentVersionResponse resp = CurrentVersion(req);
            return resp.CurrentVersionResult;
        }

        private PC600.WCF.Interfaces.UpdateRequiredResponse UpdateRequired(PC600.WCF.Interfaces.UpdateRequiredRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/UpdateRequired";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/UpdateRequiredResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.UpdateRequiredResponse result = this.Invoke<PC600.WCF.Interfaces.UpdateRequiredRequest, PC600.WCF.Interfaces.UpdateRequiredResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode UpdateRequired(string deviceSerial, ref bool updateRequired1) {
            PC600.WCF.Interfaces.UpdateRequiredRequest req = new PC600.WCF.Interfaces.UpdateRequiredRequest(deviceSerial, updateRequired1);
            PC600.WCF.Interfaces.UpdateRequiredResponse resp = UpdateRequired(req);
            updateRequired1 = resp.updateRequired;
            return resp.UpdateRequiredResult;
        }

        private PC600.WCF.Interfaces.TerminalUpdatedResponse TerminalUpdated(PC600.WCF.Interfaces.TerminalUpdatedRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/TerminalUpdated";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/TerminalUpdatedResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.TerminalUpdatedResponse result = this.Invoke<PC600.WCF.Interfaces.TerminalUpdatedRequest, PC600.WCF.Interfaces.TerminalUpdatedResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode TerminalUpdated(string deviceSerial) {
            PC600.WCF.Interfaces.TerminalUpdatedRequest req = new PC600.WCF.Interfaces.TerminalUpdatedRequest(deviceSerial);
            PC600.WCF.Interfaces.TerminalUpdatedResponse resp = TerminalUpdated(req);
            return resp.TerminalUpdatedResult;
        }

        private PC600.WCF.Interfaces.TerminalUpdatedWithClockTimeResponse TerminalUpdatedWithClockTime(PC600.WCF.Interfaces.TerminalUpdatedWithClockTimeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/TerminalUpdatedWithClockTime";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/TerminalUpdatedWithClockTimeResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.TerminalUpdatedWithClockTimeResponse result = this.Invoke<PC600.WCF.Interfaces.TerminalUpdatedWithClockTimeRequest, PC600.WCF.Interfaces.TerminalUpdatedWithClockTimeResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode TerminalUpdatedWithClockTime(string deviceSerial, System.DateTime clockTime) {
            PC600.WCF.Interfaces.TerminalUpdatedWithClockTimeRequest req = new PC600.WCF.Interfaces.TerminalUpdatedWithClockTimeRequest(deviceSerial, clockTime);
            PC600.WCF.Interfaces.TerminalUpdatedWithClockTimeResponse resp = TerminalUpdatedWithClockTime(req);
            return resp.TerminalUpdatedWithClockTimeResult;
        }

        private PC600.WCF.Interfaces.GetDatabaseServerDateTimeResponse GetDatabaseServerDateTime(PC600.WCF.Interfaces.GetDatabaseServerDateTimeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/GetDatabaseServerDateTime";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/GetDatabaseServerDateTimeResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.GetDatabaseServerDateTimeResponse result = this.Invoke<PC600.WCF.Interfaces.GetDatabaseServerDateTimeRequest, PC600.WCF.Interfaces.GetDatabaseServerDateTimeResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode GetDatabaseServerDateTime(string deviceSerial, out System.DateTime serverDateTime) {
            PC600.WCF.Interfaces.GetDatabaseServerDateTimeRequest req = new PC600.WCF.Interfaces.GetDatabaseServerDateTimeRequest(deviceSerial);
            PC600.WCF.Interfaces.GetDatabaseServerDateTimeResponse resp = GetDatabaseServerDateTime(req);
            serverDateTime = resp.serverDateTime;
            return resp.GetDatabaseServerDateTimeResult;
        }

        private PC600.WCF.Interfaces.IsAvailableResponse IsAvailable(PC600.WCF.Interfaces.IsAvailableRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/IsAvailable";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/IsAvailableResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.IsAvailableResponse result = this.Invoke<PC600.WCF.Interfaces.IsAvailableRequest, PC600.WCF.Interfaces.IsAvailableResponse>(invokeInfo, request);
            return result;
        }

        public bool IsAvailable() {
            PC600.WCF.Interfaces.IsAvailableRequest req = new PC600.WCF.Interfaces.IsAvailableRequest();
            PC600.WCF.Interfaces.IsAvailableResponse resp = IsAvailable(req);
            return resp.IsAvailableResult;
        }

        private PC600.WCF.Interfaces.UpdateSystemInfoResponse UpdateSystemInfo(PC600.WCF.Interfaces.UpdateSystemInfoRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/UpdateSystemInfo";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/UpdateSystemInfoResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.UpdateSystemInfoResponse result = this.Invoke<PC600.WCF.Interfaces.UpdateSystemInfoRequest, PC600.WCF.Interfaces.UpdateSystemInfoResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode UpdateSystemInfo(string deviceSerial, ref PC600.WCF.Interfaces.SystemInfo info) {
            PC600.WCF.Interfaces.UpdateSystemInfoRequest req = new PC600.WCF.Interfaces.UpdateSystemInfoRequest(deviceSerial, info);
            PC600.WCF.Interfaces.UpdateSystemInfoResponse resp = UpdateSystemInfo(req);
            info = resp.info;
            return resp.UpdateSystemInfoResult;
        }

        private PC600.WCF.Interfaces.UpdateSystemInfoWithTypeResponse UpdateSystemInfoWithType(PC600.WCF.Interfaces.UpdateSystemInfoWithTypeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/UpdateSystemInfoWithType";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/UpdateSystemInfoWithTypeResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.UpdateSystemInfoWithTypeResponse result = this.Invoke<PC600.WCF.Interfaces.UpdateSystemInfoWithTypeRequest, PC600.WCF.Interfaces.UpdateSystemInfoWithTypeResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode UpdateSystemInfoWithType(string deviceSerial, PC600.WCF.Interfaces.TerminalTypeEnum deviceType, ref PC600.WCF.Interfaces.SystemInfo info) {
            PC600.WCF.Interfaces.UpdateSystemInfoWithTypeRequest req = new PC600.WCF.Interfaces.UpdateSystemInfoWithTypeRequest(deviceSerial, deviceType, info);
            PC600.WCF.Interfaces.UpdateSystemInfoWithTypeResponse resp = UpdateSystemInfoWithType(req);
            info = resp.info;
            return resp.UpdateSystemInfoWithTypeResult;
        }

        private PC600.WCF.Interfaces.UpdateEmployeeResponse UpdateEmployee(PC600.WCF.Interfaces.UpdateEmployeeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/UpdateEmployee";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/UpdateEmployeeResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.UpdateEmployeeResponse result = this.Invoke<PC600.WCF.Interfaces.UpdateEmployeeRequest, PC600.WCF.Interfaces.UpdateEmployeeResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode UpdateEmployee(string deviceSerial, PC600.WCF.Interfaces.Employee employee) {
            PC600.WCF.Interfaces.UpdateEmployeeRequest req = new PC600.WCF.Interfaces.UpdateEmployeeRequest(deviceSerial, employee);
            PC600.WCF.Interfaces.UpdateEmployeeResponse resp = UpdateEmployee(req);
            return resp.UpdateEmployeeResult;
        }

        private PC600.WCF.Interfaces.AddEmployeeResponse AddEmployee(PC600.WCF.Interfaces.AddEmployeeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/AddEmployee";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/AddEmployeeResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.AddEmployeeResponse result = this.Invoke<PC600.WCF.Interfaces.AddEmployeeRequest, PC600.WCF.Interfaces.AddEmployeeResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode AddEmployee(string deviceSerial, string SupervisorId, ref PC600.WCF.Interfaces.Employee employee) {
            PC600.WCF.Interfaces.AddEmployeeRequest req = new PC600.WCF.Interfaces.AddEmployeeRequest(deviceSerial, SupervisorId, employee);
            PC600.WCF.Interfaces.AddEmployeeResponse resp = AddEmployee(req);
            employee = resp.employee;
            return resp.AddEmployeeResult;
        }

        private PC600.WCF.Interfaces.AddRegistrationResponse AddRegistration(PC600.WCF.Interfaces.AddRegistrationRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/AddRegistration";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/AddRegistrationResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.AddRegistrationResponse result = this.Invoke<PC600.WCF.Interfaces.AddRegistrationRequest, PC600.WCF.Interfaces.AddRegistrationResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode AddRegistration(string deviceSerial, PC600.WCF.Interfaces.Punch registration, ref System.DateTime previousPunchDateTime, ref PC600.WCF.Interfaces.RegistrationFunctionEnum registrationFunction, ref PC600.WCF.Interfaces.WorkedHours workedHours, ref PC600.WCF.Interfaces.EmployeeBenefit[] benefitTime) {
            PC600.WCF.Interfaces.AddRegistrationRequest req = new PC600.WCF.Interfaces.AddRegistrationRequest(deviceSerial, registration, previousPunchDateTime, registrationFunction, workedHours, benefitTime);
            PC600.WCF.Interfaces.AddRegistrationResponse resp = AddRegistration(req);
            previousPunchDateTime = resp.previousPunchDateTime;
            registrationFunction = resp.registrationFunction;
            workedHours = resp.workedHours;
            benefitTime = resp.benefitTime;
            return resp.AddRegistrationResult;
        }

        private PC600.WCF.Interfaces.AddRegistrationExResponse AddRegistrationEx(PC600.WCF.Interfaces.AddRegistrationExRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/AddRegistrationEx";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/AddRegistrationExResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.AddRegistrationExResponse result = this.Invoke<PC600.WCF.Interfaces.AddRegistrationExRequest, PC600.WCF.Interfaces.AddRegistrationExResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode AddRegistrationEx(string deviceSerial, PC600.WCF.Interfaces.Punch registration, ref System.DateTime previousPunchDateTime, ref PC600.WCF.Interfaces.RegistrationFunctionEnum registrationFunction, ref PC600.WCF.Interfaces.WorkedHours workedHours, ref PC600.WCF.Interfaces.EmployeeBenefit[] benefitTime, bool updateCustomMessage) {
            PC600.WCF.Interfaces.AddRegistrationExRequest req = new PC600.WCF.Interfaces.AddRegistrationExRequest(deviceSerial, registration, previousPunchDateTime, registrationFunction, workedHours, benefitTime, updateCustomMessage);
            PC600.WCF.Interfaces.AddRegistrationExResponse resp = AddRegistrationEx(req);
            previousPunchDateTime = resp.previousPunchDateTime;
            registrationFunction = resp.registrationFunction;
            workedHours = resp.workedHours;
            benefitTime = resp.benefitTime;
            return resp.AddRegistrationExResult;
        }

        private PC600.WCF.Interfaces.AddRegistrationHostedModeResponse AddRegistrationHostedMode(PC600.WCF.Interfaces.AddRegistrationHostedModeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/AddRegistrationHostedMode";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/AddRegistrationHostedModeResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.AddRegistrationHostedModeResponse result = this.Invoke<PC600.WCF.Interfaces.AddRegistrationHostedModeRequest, PC600.WCF.Interfaces.AddRegistrationHostedModeResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode AddRegistrationHostedMode(string deviceSerial, PC600.WCF.Interfaces.Punch registration, ref System.DateTime previousPunchDateTime, ref PC600.WCF.Interfaces.RegistrationFunctionEnum registrationFunction, ref PC600.WCF.Interfaces.WorkedHours workedHours, ref PC600.WCF.Interfaces.EmployeeBenefit[] benefitTime, bool updateCustomMessage, string SupervisorId) {
            PC600.WCF.Interfaces.AddRegistrationHostedModeRequest req = new PC600.WCF.Interfaces.AddRegistrationHostedModeRequest(deviceSerial, registration, previousPunchDateTime, registrationFunction, workedHours, benefitTime, updateCustomMessage, SupervisorId);
            PC600.WCF.Interfaces.AddRegistrationHostedModeResponse resp = AddRegistrationHostedMode(req);
            previousPunchDateTime = resp.previousPunchDateTime;
            registrationFunction = resp.registrationFunction;
            workedHours = resp.workedHours;
            benefitTime = resp.benefitTime;
            return resp.AddRegistrationHostedModeResult;
        }

        private PC600.WCF.Interfaces.AddRegistrationsHostedModeResponse AddRegistrationsHostedMode(PC600.WCF.Interfaces.AddRegistrationsHostedModeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/AddRegistrationsHostedMode";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/AddRegistrationsHostedModeResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.AddRegistrationsHostedModeResponse result = this.Invoke<PC600.WCF.Interfaces.AddRegistrationsHostedModeRequest, PC600.WCF.Interfaces.AddRegistrationsHostedModeResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode AddRegistrationsHostedMode(string deviceSerial, PC600.WCF.Interfaces.Punch[] registrations, ref System.DateTime previousPunchDateTime, ref PC600.WCF.Interfaces.RegistrationFunctionEnum registrationFunction, ref System.String[] results) {
            PC600.WCF.Interfaces.AddRegistrationsHostedModeRequest req = new PC600.WCF.Interfaces.AddRegistrationsHostedModeRequest(deviceSerial, registrations, previousPunchDateTime, registrationFunction, results);
            PC600.WCF.Interfaces.AddRegistrationsHostedModeResponse resp = AddRegistrationsHostedMode(req);
            previousPunchDateTime = resp.previousPunchDateTime;
            registrationFunction = resp.registrationFunction;
            results = resp.results;
            return resp.AddRegistrationsHostedModeResult;
        }

        private PC600.WCF.Interfaces.AddTipResponse AddTip(PC600.WCF.Interfaces.AddTipRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/AddTip";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/AddTipResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.AddTipResponse result = this.Invoke<PC600.WCF.Interfaces.AddTipRequest, PC600.WCF.Interfaces.AddTipResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode AddTip(string deviceSerial, PC600.WCF.Interfaces.Tip tip) {
            PC600.WCF.Interfaces.AddTipRequest req = new PC600.WCF.Interfaces.AddTipRequest(deviceSerial, tip);
            PC600.WCF.Interfaces.AddTipResponse resp = AddTip(req);
            return resp.AddTipResult;
        }

        private PC600.WCF.Interfaces.RetrieveCompanyResponse RetrieveCompany(PC600.WCF.Interfaces.RetrieveCompanyRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveCompany";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveCompanyResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveCompanyResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveCompanyRequest, PC600.WCF.Interfaces.RetrieveCompanyResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveCompany(string deviceSerial, out PC600.WCF.Interfaces.Company company) {
            PC600.WCF.Interfaces.RetrieveCompanyRequest req = new PC600.WCF.Interfaces.RetrieveCompanyRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveCompanyResponse resp = RetrieveCompany(req);
            company = resp.company;
            return resp.RetrieveCompanyResult;
        }

        private PC600.WCF.Interfaces.GetLastPunchResponse GetLastPunch(PC600.WCF.Interfaces.GetLastPunchRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/GetLastPunch";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/GetLastPunchResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.GetLastPunchResponse result = this.Invoke<PC600.WCF.Interfaces.GetLastPunchRequest, PC600.WCF.Interfaces.GetLastPunchResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode GetLastPunch(string deviceSerial, string employeeGuid, out PC600.WCF.Interfaces.Punch registration) {
            PC600.WCF.Interfaces.GetLastPunchRequest req = new PC600.WCF.Interfaces.GetLastPunchRequest(deviceSerial, employeeGuid);
            PC600.WCF.Interfaces.GetLastPunchResponse resp = GetLastPunch(req);
            registration = resp.registration;
            return resp.GetLastPunchResult;
        }

        private PC600.WCF.Interfaces.GetEmployeeInquiryResponse GetEmployeeInquiry(PC600.WCF.Interfaces.GetEmployeeInquiryRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/GetEmployeeInquiry";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/GetEmployeeInquiryResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.GetEmployeeInquiryResponse result = this.Invoke<PC600.WCF.Interfaces.GetEmployeeInquiryRequest, PC600.WCF.Interfaces.GetEmployeeInquiryResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode GetEmployeeInquiry(string deviceSerial, string employeeGuid, out PC600.WCF.Interfaces.EmployeeInquiry employeeInquiry) {
            PC600.WCF.Interfaces.GetEmployeeInquiryRequest req = new PC600.WCF.Interfaces.GetEmployeeInquiryRequest(deviceSerial, employeeGuid);
            PC600.WCF.Interfaces.GetEmployeeInquiryResponse resp = GetEmployeeInquiry(req);
            employeeInquiry = resp.employeeInquiry;
            return resp.GetEmployeeInquiryResult;
        }

        private PC600.WCF.Interfaces.DeleteRegistrationResponse DeleteRegistration(PC600.WCF.Interfaces.DeleteRegistrationRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/DeleteRegistration";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/DeleteRegistrationResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.DeleteRegistrationResponse result = this.Invoke<PC600.WCF.Interfaces.DeleteRegistrationRequest, PC600.WCF.Interfaces.DeleteRegistrationResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode DeleteRegistration(string deviceSerial, PC600.WCF.Interfaces.Punch registration) {
            PC600.WCF.Interfaces.DeleteRegistrationRequest req = new PC600.WCF.Interfaces.DeleteRegistrationRequest(deviceSerial, registration);
            PC600.WCF.Interfaces.DeleteRegistrationResponse resp = DeleteRegistration(req);
            return resp.DeleteRegistrationResult;
        }

        private PC600.WCF.Interfaces.DeleteRegistrationHostedModeResponse DeleteRegistrationHostedMode(PC600.WCF.Interfaces.DeleteRegistrationHostedModeRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/DeleteRegistrationHostedMode";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/DeleteRegistrationHostedModeResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.DeleteRegistrationHostedModeResponse result = this.Invoke<PC600.WCF.Interfaces.DeleteRegistrationHostedModeRequest, PC600.WCF.Interfaces.DeleteRegistrationHostedModeResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode DeleteRegistrationHostedMode(string deviceSerial, PC600.WCF.Interfaces.Punch registration, string SupervisorEmployeeGuid) {
            PC600.WCF.Interfaces.DeleteRegistrationHostedModeRequest req = new PC600.WCF.Interfaces.DeleteRegistrationHostedModeRequest(deviceSerial, registration, SupervisorEmployeeGuid);
            PC600.WCF.Interfaces.DeleteRegistrationHostedModeResponse resp = DeleteRegistrationHostedMode(req);
            return resp.DeleteRegistrationHostedModeResult;
        }

        private PC600.WCF.Interfaces.RetrieveEmployeeRegistrationsResponse RetrieveEmployeeRegistrations(PC600.WCF.Interfaces.RetrieveEmployeeRegistrationsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveEmployeeRegistrations";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveEmployeeRegistrationsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveEmployeeRegistrationsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveEmployeeRegistrationsRequest, PC600.WCF.Interfaces.RetrieveEmployeeRegistrationsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveEmployeeRegistrations(string deviceSerial, string employeeGuid, System.DateTime date, out PC600.WCF.Interfaces.Punch[] registrations) {
            PC600.WCF.Interfaces.RetrieveEmployeeRegistrationsRequest req = new PC600.WCF.Interfaces.RetrieveEmployeeRegistrationsRequest(deviceSerial, employeeGuid, date);
            PC600.WCF.Interfaces.RetrieveEmployeeRegistrationsResponse resp = RetrieveEmployeeRegistrations(req);
            registrations = resp.registrations;
            return resp.RetrieveEmployeeRegistrationsResult;
        }

        private PC600.WCF.Interfaces.RetrieveEmployeesResponse RetrieveEmployees(PC600.WCF.Interfaces.RetrieveEmployeesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveEmployees";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveEmployeesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveEmployeesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveEmployeesRequest, PC600.WCF.Interfaces.RetrieveEmployeesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveEmployees(string deviceSerial, out PC600.WCF.Interfaces.Employee[] employees) {
            PC600.WCF.Interfaces.RetrieveEmployeesRequest req = new PC600.WCF.Interfaces.RetrieveEmployeesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveEmployeesResponse resp = RetrieveEmployees(req);
            employees = resp.employees;
            return resp.RetrieveEmployeesResult;
        }

        private PC600.WCF.Interfaces.UpdateTerminalVersionResponse UpdateTerminalVersion(PC600.WCF.Interfaces.UpdateTerminalVersionRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/UpdateTerminalVersion";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/UpdateTerminalVersionResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.UpdateTerminalVersionResponse result = this.Invoke<PC600.WCF.Interfaces.UpdateTerminalVersionRequest, PC600.WCF.Interfaces.UpdateTerminalVersionResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode UpdateTerminalVersion(string deviceSerial, string version) {
            PC600.WCF.Interfaces.UpdateTerminalVersionRequest req = new PC600.WCF.Interfaces.UpdateTerminalVersionRequest(deviceSerial, version);
            PC600.WCF.Interfaces.UpdateTerminalVersionResponse resp = UpdateTerminalVersion(req);
            return resp.UpdateTerminalVersionResult;
        }

        private PC600.WCF.Interfaces.RecoverTerminalRequiredResponse RecoverTerminalRequired(PC600.WCF.Interfaces.RecoverTerminalRequiredRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RecoverTerminalRequired";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RecoverTerminalRequiredResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RecoverTerminalRequiredResponse result = this.Invoke<PC600.WCF.Interfaces.RecoverTerminalRequiredRequest, PC600.WCF.Interfaces.RecoverTerminalRequiredResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RecoverTerminalRequired(string deviceSerial, ref bool NeedsRecover) {
            PC600.WCF.Interfaces.RecoverTerminalRequiredRequest req = new PC600.WCF.Interfaces.RecoverTerminalRequiredRequest(deviceSerial, NeedsRecover);
            PC600.WCF.Interfaces.RecoverTerminalRequiredResponse resp = RecoverTerminalRequired(req);
            NeedsRecover = resp.NeedsRecover;
            return resp.RecoverTerminalRequiredResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllAudioCuesResponse RetrieveAllAudioCues(PC600.WCF.Interfaces.RetrieveAllAudioCuesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllAudioCues";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllAudioCuesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllAudioCuesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllAudioCuesRequest, PC600.WCF.Interfaces.RetrieveAllAudioCuesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllAudioCues(string deviceSerial, out PC600.WCF.Interfaces.AudioCue[] audioCues) {
            PC600.WCF.Interfaces.RetrieveAllAudioCuesRequest req = new PC600.WCF.Interfaces.RetrieveAllAudioCuesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllAudioCuesResponse resp = RetrieveAllAudioCues(req);
            audioCues = resp.audioCues;
            return resp.RetrieveAllAudioCuesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllBenefitsResponse RetrieveAllBenefits(PC600.WCF.Interfaces.RetrieveAllBenefitsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllBenefits";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllBenefitsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllBenefitsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllBenefitsRequest, PC600.WCF.Interfaces.RetrieveAllBenefitsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllBenefits(string deviceSerial, out PC600.WCF.Interfaces.Benefit[] benefits) {
            PC600.WCF.Interfaces.RetrieveAllBenefitsRequest req = new PC600.WCF.Interfaces.RetrieveAllBenefitsRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllBenefitsResponse resp = RetrieveAllBenefits(req);
            benefits = resp.benefits;
            return resp.RetrieveAllBenefitsResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllCustomMessagesResponse RetrieveAllCustomMessages(PC600.WCF.Interfaces.RetrieveAllCustomMessagesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllCustomMessages";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllCustomMessagesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllCustomMessagesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllCustomMessagesRequest, PC600.WCF.Interfaces.RetrieveAllCustomMessagesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllCustomMessages(string deviceSerial, ref PC600.WCF.Interfaces.CustomMessage[] customMessages) {
            PC600.WCF.Interfaces.RetrieveAllCustomMessagesRequest req = new PC600.WCF.Interfaces.RetrieveAllCustomMessagesRequest(deviceSerial, customMessages);
            PC600.WCF.Interfaces.RetrieveAllCustomMessagesResponse resp = RetrieveAllCustomMessages(req);
            customMessages = resp.customMessages;
            return resp.RetrieveAllCustomMessagesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllDayOfWeekObjsResponse RetrieveAllDayOfWeekObjs(PC600.WCF.Interfaces.RetrieveAllDayOfWeekObjsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllDayOfWeekObjs";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllDayOfWeekObjsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllDayOfWeekObjsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllDayOfWeekObjsRequest, PC600.WCF.Interfaces.RetrieveAllDayOfWeekObjsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllDayOfWeekObjs(string deviceSerial, out PC600.WCF.Interfaces.DayOfWeekObj[] dayOfWeekObjs) {
            PC600.WCF.Interfaces.RetrieveAllDayOfWeekObjsRequest req = new PC600.WCF.Interfaces.RetrieveAllDayOfWeekObjsRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllDayOfWeekObjsResponse resp = RetrieveAllDayOfWeekObjs(req);
            dayOfWeekObjs = resp.dayOfWeekObjs;
            return resp.RetrieveAllDayOfWeekObjsResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllDepartmentsResponse RetrieveAllDepartments(PC600.WCF.Interfaces.RetrieveAllDepartmentsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllDepartments";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllDepartmentsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllDepartmentsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllDepartmentsRequest, PC600.WCF.Interfaces.RetrieveAllDepartmentsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllDepartments(string deviceSerial, out PC600.WCF.Interfaces.Department[] departments) {
            PC600.WCF.Interfaces.RetrieveAllDepartmentsRequest req = new PC600.WCF.Interfaces.RetrieveAllDepartmentsRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllDepartmentsResponse resp = RetrieveAllDepartments(req);
            departments = resp.departments;
            return resp.RetrieveAllDepartmentsResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllEmployeesResponse RetrieveAllEmployees(PC600.WCF.Interfaces.RetrieveAllEmployeesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllEmployees";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllEmployeesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllEmployeesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllEmployeesRequest, PC600.WCF.Interfaces.RetrieveAllEmployeesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllEmployees(string deviceSerial, out PC600.WCF.Interfaces.Employee[] employees) {
            PC600.WCF.Interfaces.RetrieveAllEmployeesRequest req = new PC600.WCF.Interfaces.RetrieveAllEmployeesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllEmployeesResponse resp = RetrieveAllEmployees(req);
            employees = resp.employees;
            return resp.RetrieveAllEmployeesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllEmployeeAllowedDepartmentsResponse RetrieveAllEmployeeAllowedDepartments(PC600.WCF.Interfaces.RetrieveAllEmployeeAllowedDepartmentsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllEmployeeAllowedDepartments";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllEmployeeAllowedDepartmentsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllEmployeeAllowedDepartmentsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllEmployeeAllowedDepartmentsRequest, PC600.WCF.Interfaces.RetrieveAllEmployeeAllowedDepartmentsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllEmployeeAllowedDepartments(string deviceSerial, out PC600.WCF.Interfaces.EmployeeAllowedDepartment[] employeeAllowedDepartments) {
            PC600.WCF.Interfaces.RetrieveAllEmployeeAllowedDepartmentsRequest req = new PC600.WCF.Interfaces.RetrieveAllEmployeeAllowedDepartmentsRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllEmployeeAllowedDepartmentsResponse resp = RetrieveAllEmployeeAllowedDepartments(req);
            employeeAllowedDepartments = resp.employeeAllowedDepartments;
            return resp.RetrieveAllEmployeeAllowedDepartmentsResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllEmployeeBenefitsResponse RetrieveAllEmployeeBenefits(PC600.WCF.Interfaces.RetrieveAllEmployeeBenefitsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllEmployeeBenefits";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllEmployeeBenefitsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllEmployeeBenefitsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllEmployeeBenefitsRequest, PC600.WCF.Interfaces.RetrieveAllEmployeeBenefitsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllEmployeeBenefits(string deviceSerial, out PC600.WCF.Interfaces.EmployeeBenefit[] employeeBenefits) {
            PC600.WCF.Interfaces.RetrieveAllEmployeeBenefitsRequest req = new PC600.WCF.Interfaces.RetrieveAllEmployeeBenefitsRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllEmployeeBenefitsResponse resp = RetrieveAllEmployeeBenefits(req);
            employeeBenefits = resp.employeeBenefits;
            return resp.RetrieveAllEmployeeBenefitsResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllEmployeeClassesResponse RetrieveAllEmployeeClasses(PC600.WCF.Interfaces.RetrieveAllEmployeeClassesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllEmployeeClasses";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllEmployeeClassesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllEmployeeClassesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllEmployeeClassesRequest, PC600.WCF.Interfaces.RetrieveAllEmployeeClassesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllEmployeeClasses(string deviceSerial, out PC600.WCF.Interfaces.EmployeeClass[] employeeClasses) {
            PC600.WCF.Interfaces.RetrieveAllEmployeeClassesRequest req = new PC600.WCF.Interfaces.RetrieveAllEmployeeClassesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllEmployeeClassesResponse resp = RetrieveAllEmployeeClasses(req);
            employeeClasses = resp.employeeClasses;
            return resp.RetrieveAllEmployeeClassesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllEmployeeTypesResponse RetrieveAllEmployeeTypes(PC600.WCF.Interfaces.RetrieveAllEmployeeTypesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllEmployeeTypes";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllEmployeeTypesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllEmployeeTypesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllEmployeeTypesRequest, PC600.WCF.Interfaces.RetrieveAllEmployeeTypesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllEmployeeTypes(string deviceSerial, out PC600.WCF.Interfaces.EmployeeType[] employeeTypes) {
            PC600.WCF.Interfaces.RetrieveAllEmployeeTypesRequest req = new PC600.WCF.Interfaces.RetrieveAllEmployeeTypesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllEmployeeTypesResponse resp = RetrieveAllEmployeeTypes(req);
            employeeTypes = resp.employeeTypes;
            return resp.RetrieveAllEmployeeTypesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllEnvironmentsResponse RetrieveAllEnvironments(PC600.WCF.Interfaces.RetrieveAllEnvironmentsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllEnvironments";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllEnvironmentsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllEnvironmentsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllEnvironmentsRequest, PC600.WCF.Interfaces.RetrieveAllEnvironmentsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllEnvironments(string deviceSerial, out PC600.WCF.Interfaces.Environment[] environments) {
            PC600.WCF.Interfaces.RetrieveAllEnvironmentsRequest req = new PC600.WCF.Interfaces.RetrieveAllEnvironmentsRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllEnvironmentsResponse resp = RetrieveAllEnvironments(req);
            environments = resp.environments;
            return resp.RetrieveAllEnvironmentsResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllEnvironmentMessageRangesResponse RetrieveAllEnvironmentMessageRanges(PC600.WCF.Interfaces.RetrieveAllEnvironmentMessageRangesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllEnvironmentMessageRanges";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllEnvironmentMessageRangesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllEnvironmentMessageRangesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllEnvironmentMessageRangesRequest, PC600.WCF.Interfaces.RetrieveAllEnvironmentMessageRangesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllEnvironmentMessageRanges(string deviceSerial, out PC600.WCF.Interfaces.EnvironmentMessageRange[] environmentMessageRanges) {
            PC600.WCF.Interfaces.RetrieveAllEnvironmentMessageRangesRequest req = new PC600.WCF.Interfaces.RetrieveAllEnvironmentMessageRangesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllEnvironmentMessageRangesResponse resp = RetrieveAllEnvironmentMessageRanges(req);
            environmentMessageRanges = resp.environmentMessageRanges;
            return resp.RetrieveAllEnvironmentMessageRangesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllFingerTemplatesResponse RetrieveAllFingerTemplates(PC600.WCF.Interfaces.RetrieveAllFingerTemplatesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllFingerTemplates";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllFingerTemplatesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllFingerTemplatesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllFingerTemplatesRequest, PC600.WCF.Interfaces.RetrieveAllFingerTemplatesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllFingerTemplates(string deviceSerial, out PC600.WCF.Interfaces.FingerprintTemplate[] fingerTemplates) {
            PC600.WCF.Interfaces.RetrieveAllFingerTemplatesRequest req = new PC600.WCF.Interfaces.RetrieveAllFingerTemplatesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllFingerTemplatesResponse resp = RetrieveAllFingerTemplates(req);
            fingerTemplates = resp.fingerTemplates;
            return resp.RetrieveAllFingerTemplatesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllLockoutsResponse RetrieveAllLockouts(PC600.WCF.Interfaces.RetrieveAllLockoutsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllLockouts";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllLockoutsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllLockoutsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllLockoutsRequest, PC600.WCF.Interfaces.RetrieveAllLockoutsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllLockouts(string deviceSerial, out PC600.WCF.Interfaces.Lockout[] lockouts) {
            PC600.WCF.Interfaces.RetrieveAllLockoutsRequest req = new PC600.WCF.Interfaces.RetrieveAllLockoutsRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllLockoutsResponse resp = RetrieveAllLockouts(req);
            lockouts = resp.lockouts;
            return resp.RetrieveAllLockoutsResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllMessagesResponse RetrieveAllMessages(PC600.WCF.Interfaces.RetrieveAllMessagesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllMessages";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllMessagesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllMessagesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllMessagesRequest, PC600.WCF.Interfaces.RetrieveAllMessagesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllMessages(string deviceSerial, out PC600.WCF.Interfaces.Message[] messages) {
            PC600.WCF.Interfaces.RetrieveAllMessagesRequest req = new PC600.WCF.Interfaces.RetrieveAllMessagesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllMessagesResponse resp = RetrieveAllMessages(req);
            messages = resp.messages;
            return resp.RetrieveAllMessagesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllMessageRangesResponse RetrieveAllMessageRanges(PC600.WCF.Interfaces.RetrieveAllMessageRangesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllMessageRanges";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllMessageRangesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllMessageRangesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllMessageRangesRequest, PC600.WCF.Interfaces.RetrieveAllMessageRangesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllMessageRanges(string deviceSerial, out PC600.WCF.Interfaces.MessageRange[] messageRanges) {
            PC600.WCF.Interfaces.RetrieveAllMessageRangesRequest req = new PC600.WCF.Interfaces.RetrieveAllMessageRangesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllMessageRangesResponse resp = RetrieveAllMessageRanges(req);
            messageRanges = resp.messageRanges;
            return resp.RetrieveAllMessageRangesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllPayClassesResponse RetrieveAllPayClasses(PC600.WCF.Interfaces.RetrieveAllPayClassesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllPayClasses";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllPayClassesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllPayClassesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllPayClassesRequest, PC600.WCF.Interfaces.RetrieveAllPayClassesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllPayClasses(string deviceSerial, out PC600.WCF.Interfaces.PayClass[] payClasses) {
            PC600.WCF.Interfaces.RetrieveAllPayClassesRequest req = new PC600.WCF.Interfaces.RetrieveAllPayClassesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllPayClassesResponse resp = RetrieveAllPayClasses(req);
            payClasses = resp.payClasses;
            return resp.RetrieveAllPayClassesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllSupervisedEmployeesResponse RetrieveAllSupervisedEmployees(PC600.WCF.Interfaces.RetrieveAllSupervisedEmployeesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllSupervisedEmployees";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllSupervisedEmployeesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllSupervisedEmployeesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllSupervisedEmployeesRequest, PC600.WCF.Interfaces.RetrieveAllSupervisedEmployeesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllSupervisedEmployees(string deviceSerial, out PC600.WCF.Interfaces.SupervisedEmployee[] assignments) {
            PC600.WCF.Interfaces.RetrieveAllSupervisedEmployeesRequest req = new PC600.WCF.Interfaces.RetrieveAllSupervisedEmployeesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllSupervisedEmployeesResponse resp = RetrieveAllSupervisedEmployees(req);
            assignments = resp.assignments;
            return resp.RetrieveAllSupervisedEmployeesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllSupervisorOverrideCodesResponse RetrieveAllSupervisorOverrideCodes(PC600.WCF.Interfaces.RetrieveAllSupervisorOverrideCodesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllSupervisorOverrideCodes";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllSupervisorOverrideCodesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllSupervisorOverrideCodesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllSupervisorOverrideCodesRequest, PC600.WCF.Interfaces.RetrieveAllSupervisorOverrideCodesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllSupervisorOverrideCodes(string deviceSerial, out PC600.WCF.Interfaces.SupervisorOverrideCode[] supervisorOverrideCodes) {
            PC600.WCF.Interfaces.RetrieveAllSupervisorOverrideCodesRequest req = new PC600.WCF.Interfaces.RetrieveAllSupervisorOverrideCodesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllSupervisorOverrideCodesResponse resp = RetrieveAllSupervisorOverrideCodes(req);
            supervisorOverrideCodes = resp.supervisorOverrideCodes;
            return resp.RetrieveAllSupervisorOverrideCodesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllSystemInfosResponse RetrieveAllSystemInfos(PC600.WCF.Interfaces.RetrieveAllSystemInfosRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllSystemInfos";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllSystemInfosResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllSystemInfosResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllSystemInfosRequest, PC600.WCF.Interfaces.RetrieveAllSystemInfosResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllSystemInfos(string deviceSerial, out PC600.WCF.Interfaces.SystemInfo[] systemInfos) {
            PC600.WCF.Interfaces.RetrieveAllSystemInfosRequest req = new PC600.WCF.Interfaces.RetrieveAllSystemInfosRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllSystemInfosResponse resp = RetrieveAllSystemInfos(req);
            systemInfos = resp.systemInfos;
            return resp.RetrieveAllSystemInfosResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllTipsResponse RetrieveAllTips(PC600.WCF.Interfaces.RetrieveAllTipsRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllTips";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllTipsResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllTipsResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllTipsRequest, PC600.WCF.Interfaces.RetrieveAllTipsResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllTips(string deviceSerial, out PC600.WCF.Interfaces.Tip[] tips) {
            PC600.WCF.Interfaces.RetrieveAllTipsRequest req = new PC600.WCF.Interfaces.RetrieveAllTipsRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllTipsResponse resp = RetrieveAllTips(req);
            tips = resp.tips;
            return resp.RetrieveAllTipsResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllTransactionTypesResponse RetrieveAllTransactionTypes(PC600.WCF.Interfaces.RetrieveAllTransactionTypesRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllTransactionTypes";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllTransactionTypesResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllTransactionTypesResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllTransactionTypesRequest, PC600.WCF.Interfaces.RetrieveAllTransactionTypesResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllTransactionTypes(string deviceSerial, out PC600.WCF.Interfaces.TransactionType[] transactionTypes) {
            PC600.WCF.Interfaces.RetrieveAllTransactionTypesRequest req = new PC600.WCF.Interfaces.RetrieveAllTransactionTypesRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllTransactionTypesResponse resp = RetrieveAllTransactionTypes(req);
            transactionTypes = resp.transactionTypes;
            return resp.RetrieveAllTransactionTypesResult;
        }

        private PC600.WCF.Interfaces.RetrieveAllWorkedHoursResponse RetrieveAllWorkedHours(PC600.WCF.Interfaces.RetrieveAllWorkedHoursRequest request) {
            Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo invokeInfo = new Microsoft.Tools.ServiceModel.CFClientBase<PC600.WCF.Interfaces.IPC600Service>.CFInvokeInfo();
            invokeInfo.Action = "http://tempuri.org/IPC600Service/RetrieveAllWorkedHours";
            invokeInfo.RequestIsWrapped = true;
            invokeInfo.ReplyAction = "http://tempuri.org/IPC600Service/RetrieveAllWorkedHoursResponse";
            invokeInfo.ResponseIsWrapped = true;
            PC600.WCF.Interfaces.RetrieveAllWorkedHoursResponse result = this.Invoke<PC600.WCF.Interfaces.RetrieveAllWorkedHoursRequest, PC600.WCF.Interfaces.RetrieveAllWorkedHoursResponse>(invokeInfo, request);
            return result;
        }

        public PC600.WCF.Interfaces.ResultCode RetrieveAllWorkedHours(string deviceSerial, out PC600.WCF.Interfaces.WorkedHours[] workedHours) {
            PC600.WCF.Interfaces.RetrieveAllWorkedHoursRequest req = new PC600.WCF.Interfaces.RetrieveAllWorkedHoursRequest(deviceSerial);
            PC600.WCF.Interfaces.RetrieveAllWorkedHoursResponse resp = RetrieveAllWorkedHours(req);
            workedHours = resp.workedHours;
            return resp.RetrieveAllWorkedHoursResult;
        }

        public static System.ServiceModel.Channels.Binding CreateDefaultBinding() {
            System.ServiceModel.Channels.CustomBinding result = new System.ServiceModel.Channels.CustomBinding();
            result.Elements.Add(new System.ServiceModel.Channels.TextMessageEncodingBindingElement(System.ServiceModel.Channels.MessageVersion.Soap11, System.Text.Encoding.UTF8));
            System.ServiceModel.Channels.HttpsTransportBindingElement httpsElt = new System.ServiceModel.Channels.HttpsTransportBindingElement();
            httpsElt.RequireClientCertificate = false;
            result.Elements.Add(httpsElt);
            return result;
        }

        private void addProtectionRequirements(System.ServiceModel.Channels.Binding binding) {
            if (!IsSecureMessageBinding(binding)) {
                return;
            }
            System.ServiceModel.Security.ChannelProtectionRequirements reqs = new System.ServiceModel.Security.ChannelProtectionRequirements();
            ApplyProtection("http://tempuri.org/IPC600Service/CurrentVersion", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/CurrentVersion", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateRequired", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateRequired", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/TerminalUpdated", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/TerminalUpdated", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/TerminalUpdatedWithClockTime", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/TerminalUpdatedWithClockTime", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/GetDatabaseServerDateTime", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/GetDatabaseServerDateTime", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/IsAvailable", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/IsAvailable", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateSystemInfo", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateSystemInfo", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateSystemInfoWithType", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateSystemInfoWithType", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateEmployee", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateEmployee", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddEmployee", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddEmployee", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddRegistration", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddRegistration", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationEx", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationEx", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationHostedMode", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationHostedMode", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationsHostedMode", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationsHostedMode", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddTip", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/AddTip", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveCompany", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveCompany", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/GetLastPunch", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/GetLastPunch", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/GetEmployeeInquiry", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/GetEmployeeInquiry", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/DeleteRegistration", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/DeleteRegistration", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/DeleteRegistrationHostedMode", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/DeleteRegistrationHostedMode", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveEmployeeRegistrations", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveEmployeeRegistrations", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveEmployees", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveEmployees", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateTerminalVersion", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/UpdateTerminalVersion", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RecoverTerminalRequired", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RecoverTerminalRequired", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllAudioCues", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllAudioCues", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllBenefits", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllBenefits", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllCustomMessages", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllCustomMessages", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllDayOfWeekObjs", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllDayOfWeekObjs", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllDepartments", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllDepartments", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployees", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployees", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeAllowedDepartments", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeAllowedDepartments", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeBenefits", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeBenefits", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeClasses", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeClasses", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeTypes", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeTypes", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEnvironments", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEnvironments", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEnvironmentMessageRanges", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEnvironmentMessageRanges", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllFingerTemplates", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllFingerTemplates", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllLockouts", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllLockouts", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllMessages", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllMessages", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllMessageRanges", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllMessageRanges", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllPayClasses", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllPayClasses", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSupervisedEmployees", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSupervisedEmployees", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSupervisorOverrideCodes", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSupervisorOverrideCodes", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSystemInfos", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSystemInfos", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllTips", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllTips", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllTransactionTypes", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllTransactionTypes", reqs.IncomingEncryptionParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllWorkedHours", reqs.IncomingSignatureParts, true);
            ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllWorkedHours", reqs.IncomingEncryptionParts, true);
            if ((binding.MessageVersion.Addressing == System.ServiceModel.Channels.AddressingVersion.None)) {
                ApplyProtection("*", reqs.OutgoingSignatureParts, true);
                ApplyProtection("*", reqs.OutgoingEncryptionParts, true);
            }
            else {
                ApplyProtection("http://tempuri.org/IPC600Service/CurrentVersionResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/CurrentVersionResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateRequiredResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateRequiredResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/TerminalUpdatedResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/TerminalUpdatedResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/TerminalUpdatedWithClockTimeResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/TerminalUpdatedWithClockTimeResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/GetDatabaseServerDateTimeResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/GetDatabaseServerDateTimeResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/IsAvailableResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/IsAvailableResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateSystemInfoResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateSystemInfoResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateSystemInfoWithTypeResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateSystemInfoWithTypeResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateEmployeeResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateEmployeeResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddEmployeeResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddEmployeeResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationExResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationExResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationHostedModeResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationHostedModeResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationsHostedModeResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddRegistrationsHostedModeResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddTipResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/AddTipResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveCompanyResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveCompanyResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/GetLastPunchResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/GetLastPunchResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/GetEmployeeInquiryResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/GetEmployeeInquiryResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/DeleteRegistrationResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/DeleteRegistrationResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/DeleteRegistrationHostedModeResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/DeleteRegistrationHostedModeResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveEmployeeRegistrationsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveEmployeeRegistrationsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveEmployeesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveEmployeesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateTerminalVersionResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/UpdateTerminalVersionResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RecoverTerminalRequiredResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RecoverTerminalRequiredResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllAudioCuesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllAudioCuesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllBenefitsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllBenefitsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllCustomMessagesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllCustomMessagesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllDayOfWeekObjsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllDayOfWeekObjsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllDepartmentsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllDepartmentsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeAllowedDepartmentsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeAllowedDepartmentsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeBenefitsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeBenefitsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeClassesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeClassesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeTypesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEmployeeTypesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEnvironmentsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEnvironmentsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEnvironmentMessageRangesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllEnvironmentMessageRangesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllFingerTemplatesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllFingerTemplatesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllLockoutsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllLockoutsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllMessagesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllMessagesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllMessageRangesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllMessageRangesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllPayClassesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllPayClassesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSupervisedEmployeesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSupervisedEmployeesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSupervisorOverrideCodesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSupervisorOverrideCodesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSystemInfosResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllSystemInfosResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllTipsResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllTipsResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllTransactionTypesResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllTransactionTypesResponse", reqs.OutgoingEncryptionParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllWorkedHoursResponse", reqs.OutgoingSignatureParts, true);
                ApplyProtection("http://tempuri.org/IPC600Service/RetrieveAllWorkedHoursResponse", reqs.OutgoingEncryptionParts, true);
            }
            this.Parameters.Add(reqs);
        }
        public static System.ServiceModel.EndpointAddress EndpointAddress = new System.ServiceModel.EndpointAddress("https://terminal.timeclock.example/pc600/TerminalWebService.svc");
    }
}
