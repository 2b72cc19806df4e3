namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="UpdateTerminalVersionResponse")]
    public class UpdateTerminalVersionResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode UpdateTerminalVersionResult;

        public UpdateTerminalVersionResponse() {
        }

        public UpdateTerminalVersionResponse(ResultCode UpdateTerminalVersionResult) {
            this.UpdateTerminalVersionResult = UpdateTerminalVersionResult;
        }
    }
}
