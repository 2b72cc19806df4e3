namespace PC600.WCF.Legacy {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("UpdateEmployeeResponse", Namespace="http://tempuri.org/")]
    public class UpdateEmployeeResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode UpdateEmployeeResult;
        public UpdateEmployeeResponse() {
        }

        public UpdateEmployeeResponse(ResultCode UpdateEmployeeResult) {
            this.UpdateEmployeeResult = UpdateEmployeeResult;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddEmployeeResponse", Namespace="http://tempuri.org/")]
    public class AddEmployeeResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode AddEmployeeResult;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        public Employee employee;
        public AddEmployeeResponse() {
        }

        public AddEmployeeResponse(ResultCode AddEmployeeResult, Employee employee) {
            this.AddEmployeeResult = AddEmployeeResult;
            this.employee = employee;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddRegistration", Namespace="http://tempuri.org/")]
    public class AddRegistrationRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string deviceSerial;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        public PC600.WCF.Legacy.Punch registration;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime previousPunchDateTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=4)]
        public PC600.WCF.Legacy.WorkedHours workedHours;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalE" +
            "ntities")]
        public PC600.WCF.Legacy.EmployeeBenefit[] benefitTime;
        public AddRegistrationRequest() {
        }

        public AddRegistrationRequest(string deviceSerial, PC600.WCF.Legacy.Punch registration, System.DateTime previousPunchDateTime, PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction, PC600.WCF.Legacy.WorkedHours workedHours, PC600.WCF.Legacy.EmployeeBenefit[] benefitTime) {
            this.deviceSerial = deviceSerial;
            this.registration = registration;
            this.previousPunchDateTime = previousPunchDateTime;
            this.registrationFunction = registrationFunction;
            this.workedHours = workedHours;
            this.benefitTime = benefitTime;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddRegistrationResponse", Namespace="http://tempuri.org/")]
    public class AddRegistrationResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode AddRegistrationResult;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime previousPunchDateTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=3)]
        public PC600.WCF.Legacy.WorkedHours workedHours;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalE" +
            "ntities")]
        public PC600.WCF.Legacy.EmployeeBenefit[] benefitTime;
        public AddRegistrationResponse() {
        }

        public AddRegistrationResponse(ResultCode AddRegistrationResult, System.DateTime previousPunchDateTime, PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction, PC600.WCF.Legacy.WorkedHours workedHours, PC600.WCF.Legacy.EmployeeBenefit[] benefitTime) {
            this.AddRegistrationResult = AddRegistrationResult;
            this.previousPunchDateTime = previousPunchDateTime;
            this.registrationFunction = registrationFunction;
            this.workedHours = workedHours;
            this.benefitTime = benefitTime;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddRegistrationEx", Namespace="http://tempuri.org/")]
    public class AddRegistrationExRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string deviceSerial;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        public PC600.WCF.Legacy.Punch registration;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime previousPunchDateTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=4)]
        public PC600.WCF.Legacy.WorkedHours workedHours;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalE" +
            "ntities")]
        public PC600.WCF.Legacy.EmployeeBenefit[] benefitTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=6)]
        public bool updateCustomMessage;
        public AddRegistrationExRequest() {
        }

        public AddRegistrationExRequest(string deviceSerial, PC600.WCF.Legacy.Punch registration, System.DateTime previousPunchDateTime, PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction, PC600.WCF.Legacy.WorkedHours workedHours, PC600.WCF.Legacy.EmployeeBenefit[] benefitTime, bool updateCustomMessage) {
            this.deviceSerial = deviceSerial;
            this.registration = registration;
            this.previousPunchDateTime = previousPunchDateTime;
            this.registrationFunction = registrationFunction;
            this.workedHours = workedHours;
            this.benefitTime = benefitTime;
            this.updateCustomMessage = updateCustomMessage;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddRegistrationExResponse", Namespace="http://tempuri.org/")]
    public class AddRegistrationExResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode AddRegistrationExResult;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime previousPunchDateTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=3)]
        public PC600.WCF.Legacy.WorkedHours workedHours;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalE" +
            "ntities")]
        public PC600.WCF.Legacy.EmployeeBenefit[] benefitTime;
        public AddRegistrationExResponse() {
        }

        public AddRegistrationExResponse(ResultCode AddRegistrationExResult, System.DateTime previousPunchDateTime, PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction, PC600.WCF.Legacy.WorkedHours workedHours, PC600.WCF.Legacy.EmployeeBenefit[] benefitTime) {
            this.AddRegistrationExResult = AddRegistrationExResult;
            this.previousPunchDateTime = previousPunchDateTime;
            this.registrationFunction = registrationFunction;
            this.workedHours = workedHours;
            this.benefitTime = benefitTime;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddRegistrationHostedMode", Namespace="http://tempuri.org/")]
    public class AddRegistrationHostedModeRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string deviceSerial;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        public PC600.WCF.Legacy.Punch registration;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime previousPunchDateTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=4)]
        public PC600.WCF.Legacy.WorkedHours workedHours;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalE" +
            "ntities")]
        public PC600.WCF.Legacy.EmployeeBenefit[] benefitTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=6)]
        public bool updateCustomMessage;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=7)]
        public string SupervisorId;
        public AddRegistrationHostedModeRequest() {
        }

        public AddRegistrationHostedModeRequest(string deviceSerial, PC600.WCF.Legacy.Punch registration, System.DateTime previousPunchDateTime, PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction, PC600.WCF.Legacy.WorkedHours workedHours, PC600.WCF.Legacy.EmployeeBenefit[] benefitTime, bool updateCustomMessage, string SupervisorId) {
            this.deviceSerial = deviceSerial;
            this.registration = registration;
            this.previousPunchDateTime = previousPunchDateTime;
            this.registrationFunction = registrationFunction;
            this.workedHours = workedHours;
            this.benefitTime = benefitTime;
            this.updateCustomMessage = updateCustomMessage;
            this.SupervisorId = SupervisorId;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddRegistrationHostedModeResponse", Namespace="http://tempuri.org/")]
    public class AddRegistrationHostedModeResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode AddRegistrationHostedModeResult;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime previousPunchDateTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction;
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=3)]
        public PC600.WCF.Legacy.WorkedHours workedHours;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalE" +
            "ntities")]
        public PC600.WCF.Legacy.EmployeeBenefit[] benefitTime;
        public AddRegistrationHostedModeResponse() {
        }

        public AddRegistrationHostedModeResponse(ResultCode AddRegistrationHostedModeResult, System.DateTime previousPunchDateTime, PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction, PC600.WCF.Legacy.WorkedHours workedHours, PC600.WCF.Legacy.EmployeeBenefit[] benefitTime) {
            this.AddRegistrationHostedModeResult = AddRegistrationHostedModeResult;
            this.previousPunchDateTime = previousPunchDateTime;
            this.registrationFunction = registrationFunction;
            this.workedHours = workedHours;
            this.benefitTime = benefitTime;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddRegistrationsHostedMode", Namespace="http://tempuri.org/")]
    public class AddRegistrationsHostedModeRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string deviceSerial;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalE" +
            "ntities")]
        public PC600.WCF.Legacy.Punch[] registrations;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime previousPunchDateTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=3)]
        public PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=4)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] results;
        public AddRegistrationsHostedModeRequest() {
        }

        public AddRegistrationsHostedModeRequest(string deviceSerial, PC600.WCF.Legacy.Punch[] registrations, System.DateTime previousPunchDateTime, PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction, string[] results) {
            this.deviceSerial = deviceSerial;
            this.registrations = registrations;
            this.previousPunchDateTime = previousPunchDateTime;
            this.registrationFunction = registrationFunction;
            this.results = results;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("AddRegistrationsHostedModeResponse", Namespace="http://tempuri.org/")]
    public class AddRegistrationsHostedModeResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode AddRegistrationsHostedModeResult;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime previousPunchDateTime;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction;
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.microsoft.com/2003/10/Serialization/Arrays")]
        public string[] results;
        public AddRegistrationsHostedModeResponse() {
        }

        public AddRegistrationsHostedModeResponse(ResultCode AddRegistrationsHostedModeResult, System.DateTime previousPunchDateTime, PC600.WCF.Legacy.RegistrationFunctionEnum registrationFunction, string[] results) {
            this.AddRegistrationsHostedModeResult = AddRegistrationsHostedModeResult;
            this.previousPunchDateTime = previousPunchDateTime;
            this.registrationFunction = registrationFunction;
            this.results = results;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("GetLastPunch", Namespace="http://tempuri.org/")]
    public class GetLastPunchRequest {
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string deviceSerial;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string employeeGuid;
        public GetLastPunchRequest() {
        }

        public GetLastPunchRequest(string deviceSerial, string employeeGuid) {
            this.deviceSerial = deviceSerial;
            this.employeeGuid = employeeGuid;
        }
    }
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("DeleteRegistrationResponse", Namespace="http://tempuri.org/")]
    public class DeleteRegistrationResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode DeleteRegistrationResult;
        public DeleteRegistrationResponse() {
        }

        public DeleteRegistrationResponse(ResultCode DeleteRegistrationResult) {
            this.DeleteRegistrationResult = DeleteRegistrationResult;
        }
    }
}
