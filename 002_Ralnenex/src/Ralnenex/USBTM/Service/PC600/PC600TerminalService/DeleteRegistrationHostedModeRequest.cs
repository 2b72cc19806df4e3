namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="DeleteRegistrationHostedMode")]
    public class DeleteRegistrationHostedModeRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", IsNullable=true, Order=0)]
        public string deviceSerial;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", IsNullable=true, Order=1)]
        public Punch registration;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=2)]
        public string SupervisorEmployeeGuid;

        public DeleteRegistrationHostedModeRequest() {
        }

        public DeleteRegistrationHostedModeRequest(string deviceSerial, Punch registration, string SupervisorEmployeeGuid) {
            this.deviceSerial = deviceSerial;
            this.registration = registration;
            this.SupervisorEmployeeGuid = SupervisorEmployeeGuid;
        }
    }
}
