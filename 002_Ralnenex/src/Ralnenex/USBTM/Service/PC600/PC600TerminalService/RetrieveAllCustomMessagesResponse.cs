namespace Ralnenex.USBTM.Service.PC600.PC600TerminalService {
    using System.Xml.Serialization;
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://tempuri.org/", ElementName="RetrieveAllCustomMessagesResponse")]
    public class RetrieveAllCustomMessagesResponse {
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode RetrieveAllCustomMessagesResult;

        [System.Xml.Serialization.XmlArrayAttribute(IsNullable=true, Namespace="http://tempuri.org/", Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://schemas.datacontract.org/2004/07/Ralnenex.USBTM.Service.PC600.PC600TerminalEntities")]
        public CustomMessage[] customMessages;

        public RetrieveAllCustomMessagesResponse() {
        }

        public RetrieveAllCustomMessagesResponse(ResultCode RetrieveAllCustomMessagesResult, CustomMessage[] customMessages) {
            this.RetrieveAllCustomMessagesResult = RetrieveAllCustomMessagesResult;
            this.customMessages = customMessages;
        }
    }
}
