/*
 * Calls two SOAP operations over HTTP, an update check and a news-and-alerts query, each as a
 * blocking method and a Begin/End pair. Each method packs its arguments into an object array in
 * declaration order and passes it to the base class under the operation name. It then unpacks the
 * reply array, where index 0 is the return value and any ref or out values follow. The Begin and
 * End forms pass the same operation name, so the synchronous method's SOAP attribute describes
 * their call.
 */
namespace PC600.Updater.Zentevio {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateWebServiceSoap", Namespace="http://tempuri.org/")]
    public class UpdateWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public UpdateWebService() {
            // Default endpoint. The Url property can be reassigned after construction.
            this.Url = "http://www.lathemupdate.example/UpdateWebService.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ApplicationUpdateAvailable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationUpdateResult ApplicationUpdateAvailable(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, ref string filename) {
            // The name string must match this method so the base class finds its SOAP attribute.
            // Filename is a ref argument: it is sent and may come back changed.
            object[] results = this.Invoke("ApplicationUpdateAvailable", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode,
                        isX64,
                        filename});
            // Index 1 holds the server's filename, which overwrites the caller's variable. Index 0
            // is the update result.
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApplicationUpdateAvailable(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, string filename, System.AsyncCallback callback, object asyncState) {
            // Filename goes by value here; the server's returned value is read only through the
            // End call's out parameter.
            return this.BeginInvoke("ApplicationUpdateAvailable", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode,
                        isX64,
                        filename}, callback, asyncState);
        }
        
        /// <remarks/>
        public ApplicationUpdateResult EndApplicationUpdateAvailable(System.IAsyncResult asyncResult, out string filename) {
            // EndInvoke waits if the call is still running and throws any request failure, so no
            // results are read on error.
            object[] results = this.EndInvoke(asyncResult);
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewsAndAlerts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewsAndAlerts(string versionString, string serialNumber, int programCode, int applicationCode) {
            object[] results = this.Invoke("GetNewsAndAlerts", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode});
            // This operation has no ref or out parameters, so the reply holds only the string at
            // index 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetNewsAndAlerts(string versionString, string serialNumber, int programCode, int applicationCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNewsAndAlerts", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetNewsAndAlerts(System.IAsyncResult asyncResult) {
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
    }
}
