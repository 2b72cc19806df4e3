namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="RetrieveEmployeeRegistrationsResponse")]
    public class RetrieveEmployeeRegistrationsResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode RetrieveEmployeeRegistrationsResult;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Punch[] registrations;

        public RetrieveEmployeeRegistrationsResponse() {
        }

        public RetrieveEmployeeRegistrationsResponse(ResultCode RetrieveEmployeeRegistrationsResult, Punch[] registrations) {
            this.RetrieveEmployeeRegistrationsResult = RetrieveEmployeeRegistrationsResult;
            this.registrations = registrations;
        }
    }
}
