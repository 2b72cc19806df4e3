namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="RetrieveAllEmployeesResponse")]
    public class RetrieveAllEmployeesResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode RetrieveAllEmployeesResult;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Employee[] employees;

        public RetrieveAllEmployeesResponse() {
        }

        public RetrieveAllEmployeesResponse(ResultCode RetrieveAllEmployeesResult, Employee[] employees) {
            this.RetrieveAllEmployeesResult = RetrieveAllEmployeesResult;
            this.employees = employees;
        }
    }
}
