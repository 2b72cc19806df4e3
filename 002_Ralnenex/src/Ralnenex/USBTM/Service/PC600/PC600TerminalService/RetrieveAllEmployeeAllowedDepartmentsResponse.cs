namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="RetrieveAllEmployeeAllowedDepartmentsResponse")]
    public class RetrieveAllEmployeeAllowedDepartmentsResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode RetrieveAllEmployeeAllowedDepartmentsResult;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public EmployeeAllowedDepartment[] employeeAllowedDepartments;

        public RetrieveAllEmployeeAllowedDepartmentsResponse() {
        }

        public RetrieveAllEmployeeAllowedDepartmentsResponse(ResultCode RetrieveAllEmployeeAllowedDepartmentsResult, EmployeeAllowedDepartment[] employeeAllowedDepartments) {
            this.RetrieveAllEmployeeAllowedDepartmentsResult = RetrieveAllEmployeeAllowedDepartmentsResult;
            this.employeeAllowedDepartments = employeeAllowedDepartments;
        }
    }
}
