namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="RetrieveAllDepartmentsResponse")]
    public class RetrieveAllDepartmentsResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode RetrieveAllDepartmentsResult;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public Department[] departments;

        public RetrieveAllDepartmentsResponse() {
        }

        public RetrieveAllDepartmentsResponse(ResultCode RetrieveAllDepartmentsResult, Department[] departments) {
            this.RetrieveAllDepartmentsResult = RetrieveAllDepartmentsResult;
            this.departments = departments;
        }
    }
}
