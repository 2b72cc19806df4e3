namespace PC600.WCF.Legacy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="TerminalUpdatedWithClockTimeResponse", Namespace="http://tempuri.org/")]
    public class TerminalUpdatedWithClockTimeResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode TerminalUpdatedWithClockTimeResult;
        
        public TerminalUpdatedWithClockTimeResponse() {
        }
        
        public TerminalUpdatedWithClockTimeResponse(ResultCode TerminalUpdatedWithClockTimeResult) {
            this.TerminalUpdatedWithClockTimeResult = TerminalUpdatedWithClockTimeResult;
        }
    }
}
