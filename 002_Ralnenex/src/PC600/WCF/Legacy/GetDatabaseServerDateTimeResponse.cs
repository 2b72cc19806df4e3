namespace PC600.WCF.Legacy {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(ElementName="GetDatabaseServerDateTimeResponse", Namespace="http://tempuri.org/")]
    public class GetDatabaseServerDateTimeResponse {
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=0)]
        public ResultCode GetDatabaseServerDateTimeResult;
        
        [System.Xml.Serialization.XmlElementAttribute(Namespace="http://tempuri.org/", Order=1)]
        public System.DateTime serverDateTime;
        
        public GetDatabaseServerDateTimeResponse() {
        }
        
        public GetDatabaseServerDateTimeResponse(ResultCode GetDatabaseServerDateTimeResult, System.DateTime serverDateTime) {
            this.GetDatabaseServerDateTimeResult = GetDatabaseServerDateTimeResult;
            this.serverDateTime = serverDateTime;
        }
    }
}
