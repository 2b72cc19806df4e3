namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="RecoverTerminalRequiredResponse")]
    public class RecoverTerminalRequiredResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode RecoverTerminalRequiredResult;
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool NeedsRecover;

        public RecoverTerminalRequiredResponse() {
        }

        public RecoverTerminalRequiredResponse(ResultCode RecoverTerminalRequiredResult, bool NeedsRecover) {
            this.RecoverTerminalRequiredResult = RecoverTerminalRequiredResult;
            this.NeedsRecover = NeedsRecover;
        }
    }
}
