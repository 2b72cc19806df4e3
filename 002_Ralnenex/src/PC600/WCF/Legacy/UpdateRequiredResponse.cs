namespace PC600.WCF.Legacy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="UpdateRequiredResponse", Namespace="http://tempuri.org/")]
    public class UpdateRequiredResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode UpdateRequiredResult;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public bool updateRequired;
        
        public UpdateRequiredResponse() {
        }
        
        public UpdateRequiredResponse(ResultCode UpdateRequiredResult, bool updateRequired) {
            this.UpdateRequiredResult = UpdateRequiredResult;
            this.updateRequired = updateRequired;
        }
    }
}
