#pragma warning disable 1591

namespace Ralnenex.USBTM.Service.PC600.Proxy {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllEnvironmentsResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllEnvironmentsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllEnvironmentsResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEn" +
            "tities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.Environment[] environments;
        
        public RetrieveAllEnvironmentsResponse() {
        }
        
        public RetrieveAllEnvironmentsResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllEnvironmentsResult, Ralnenex.USBTM.Service.PC600.Proxy.Environment[] environments) {
            this.RetrieveAllEnvironmentsResult = RetrieveAllEnvironmentsResult;
            this.environments = environments;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllEnvironmentMessageRangesResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllEnvironmentMessageRangesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllEnvironmentMessageRangesResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEn" +
            "tities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.EnvironmentMessageRange[] environmentMessageRanges;
        
        public RetrieveAllEnvironmentMessageRangesResponse() {
        }
        
        public RetrieveAllEnvironmentMessageRangesResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllEnvironmentMessageRangesResult, Ralnenex.USBTM.Service.PC600.Proxy.EnvironmentMessageRange[] environmentMessageRanges) {
            this.RetrieveAllEnvironmentMessageRangesResult = RetrieveAllEnvironmentMessageRangesResult;
            this.environmentMessageRanges = environmentMessageRanges;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllFingerTemplates", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllFingerTemplatesRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string deviceSerial;
        
        public RetrieveAllFingerTemplatesRequest() {
        }
        
        public RetrieveAllFingerTemplatesRequest(string deviceSerial) {
            this.deviceSerial = deviceSerial;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllMessagesResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllMessagesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllMessagesResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.Message[] messages;
        
        public RetrieveAllMessagesResponse() {
        }
        
        public RetrieveAllMessagesResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllMessagesResult, Ralnenex.USBTM.Service.PC600.Proxy.Message[] messages) {
            this.RetrieveAllMessagesResult = RetrieveAllMessagesResult;
            this.messages = messages;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllMessageRangesResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllMessageRangesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllMessageRangesResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.MessageRange[] messageRanges;
        
        public RetrieveAllMessageRangesResponse() {
        }
        
        public RetrieveAllMessageRangesResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllMessageRangesResult, Ralnenex.USBTM.Service.PC600.Proxy.MessageRange[] messageRanges) {
            this.RetrieveAllMessageRangesResult = RetrieveAllMessageRangesResult;
            this.messageRanges = messageRanges;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllPayClassesResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllPayClassesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllPayClassesResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.PayClass[] payClasses;
        
        public RetrieveAllPayClassesResponse() {
        }
        
        public RetrieveAllPayClassesResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllPayClassesResult, Ralnenex.USBTM.Service.PC600.Proxy.PayClass[] payClasses) {
            this.RetrieveAllPayClassesResult = RetrieveAllPayClassesResult;
            this.payClasses = payClasses;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllSupervisedEmployeesResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllSupervisedEmployeesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllSupervisedEmployeesResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.SupervisedEmployee[] assignments;
        
        public RetrieveAllSupervisedEmployeesResponse() {
        }
        
        public RetrieveAllSupervisedEmployeesResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllSupervisedEmployeesResult, Ralnenex.USBTM.Service.PC600.Proxy.SupervisedEmployee[] assignments) {
            this.RetrieveAllSupervisedEmployeesResult = RetrieveAllSupervisedEmployeesResult;
            this.assignments = assignments;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllSupervisorOverrideCodesResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllSupervisorOverrideCodesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllSupervisorOverrideCodesResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.SupervisorOverrideCode[] supervisorOverrideCodes;
        
        public RetrieveAllSupervisorOverrideCodesResponse() {
        }
        
        public RetrieveAllSupervisorOverrideCodesResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllSupervisorOverrideCodesResult, Ralnenex.USBTM.Service.PC600.Proxy.SupervisorOverrideCode[] supervisorOverrideCodes) {
            this.RetrieveAllSupervisorOverrideCodesResult = RetrieveAllSupervisorOverrideCodesResult;
            this.supervisorOverrideCodes = supervisorOverrideCodes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllSystemInfosResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllSystemInfosResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllSystemInfosResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.SystemInfo[] systemInfos;
        
        public RetrieveAllSystemInfosResponse() {
        }
        
        public RetrieveAllSystemInfosResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllSystemInfosResult, Ralnenex.USBTM.Service.PC600.Proxy.SystemInfo[] systemInfos) {
            this.RetrieveAllSystemInfosResult = RetrieveAllSystemInfosResult;
            this.systemInfos = systemInfos;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllTips", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllTipsRequest {
        
        [System.Xml.Serialization.XmlElementAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=0)]
        public string deviceSerial;
        
        public RetrieveAllTipsRequest() {
        }
        
        public RetrieveAllTipsRequest(string deviceSerial) {
            this.deviceSerial = deviceSerial;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllTipsResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllTipsResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllTipsResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.Tip[] tips;
        
        public RetrieveAllTipsResponse() {
        }
        
        public RetrieveAllTipsResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllTipsResult, Ralnenex.USBTM.Service.PC600.Proxy.Tip[] tips) {
            this.RetrieveAllTipsResult = RetrieveAllTipsResult;
            this.tips = tips;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllTransactionTypesResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllTransactionTypesResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllTransactionTypesResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.TransactionType[] transactionTypes;
        
        public RetrieveAllTransactionTypesResponse() {
        }
        
        public RetrieveAllTransactionTypesResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllTransactionTypesResult, Ralnenex.USBTM.Service.PC600.Proxy.TransactionType[] transactionTypes) {
            this.RetrieveAllTransactionTypesResult = RetrieveAllTransactionTypesResult;
            this.transactionTypes = transactionTypes;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="RetrieveAllWorkedHoursResponse", Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class RetrieveAllWorkedHoursResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllWorkedHoursResult;
        
        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEnt" +
            "ities")]
        public Ralnenex.USBTM.Service.PC600.Proxy.WorkedHours[] workedHours;
        
        public RetrieveAllWorkedHoursResponse() {
        }
        
        public RetrieveAllWorkedHoursResponse(Ralnenex.USBTM.Service.PC600.Proxy.ResultCode RetrieveAllWorkedHoursResult, Ralnenex.USBTM.Service.PC600.Proxy.WorkedHours[] workedHours) {
            this.RetrieveAllWorkedHoursResult = RetrieveAllWorkedHoursResult;
            this.workedHours = workedHours;
        }
    }
}

#pragma warning restore 1591
