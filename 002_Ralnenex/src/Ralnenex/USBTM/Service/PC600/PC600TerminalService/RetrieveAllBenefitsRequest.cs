namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="RetrieveAllBenefits")]
    public class RetrieveAllBenefitsRequest {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", IsNullable=true, Order=0)]
        public string deviceSerial;

        public RetrieveAllBenefitsRequest() {
        }

        public RetrieveAllBenefitsRequest(string deviceSerial) {
            this.deviceSerial = deviceSerial;
        }
    }
}
