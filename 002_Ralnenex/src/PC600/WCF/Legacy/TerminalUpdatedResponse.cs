namespace PC600.WCF.Legacy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="TerminalUpdatedResponse", Namespace="http://tempuri.org/")]
    public class TerminalUpdatedResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode TerminalUpdatedResult;
        
        public TerminalUpdatedResponse() {
        }
        
        public TerminalUpdatedResponse(ResultCode TerminalUpdatedResult) {
            this.TerminalUpdatedResult = TerminalUpdatedResult;
        }
    }
}
