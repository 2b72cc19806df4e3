namespace PC600.WCF.Legacy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="IsAvailableResponse", Namespace="http://tempuri.org/")]
    public class IsAvailableResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public bool IsAvailableResult;
        
        public IsAvailableResponse() {
        }
        
        public IsAvailableResponse(bool IsAvailableResult) {
            this.IsAvailableResult = IsAvailableResult;
        }
    }
}
