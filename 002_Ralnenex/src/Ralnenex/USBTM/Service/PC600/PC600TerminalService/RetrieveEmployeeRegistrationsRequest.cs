namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="RetrieveEmployeeRegistrations")]
    public class RetrieveEmployeeRegistrationsRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", IsNullable=true, Order=0)]
        public string deviceSerial;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string employeeGuid;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public System.DateTime date;

        public RetrieveEmployeeRegistrationsRequest() {
        }

        public RetrieveEmployeeRegistrationsRequest(string deviceSerial, string employeeGuid, System.DateTime date) {
            this.deviceSerial = deviceSerial;
            this.employeeGuid = employeeGuid;
            this.date = date;
        }
    }
}
