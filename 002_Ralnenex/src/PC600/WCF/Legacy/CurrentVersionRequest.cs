namespace PC600.WCF.Legacy {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="CurrentVersion", Namespace="http://tempuri.org/")]
    public class CurrentVersionRequest {
    }
}
