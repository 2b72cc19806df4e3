#pragma warning disable 1591

namespace PC600.Infrastructure.Shared.RalnenexUpdateService {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    /// <summary>
    /// The attributes make the debugger step over these members and tie the methods to the named
    /// SOAP binding. The designer category opens the class as code rather than in a visual
    /// designer.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateWebServiceSoap", Namespace="http://tempuri.org/")]
    public class UpdateWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public UpdateWebService() {
            // This is the default endpoint for every call on this instance. Url is an inherited
            // property, so a caller can point the proxy elsewhere by setting it before any call.
            this.Url = "http://service.example/UpdateWebService.asmx";
        }
        
        /// <summary>
        /// This is a document/literal wrapped call: the arguments travel inside one element named
        /// after the operation, and the first string is the SOAPAction sent with the request.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ApplicationUpdateAvailable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationUpdateResult ApplicationUpdateAvailable(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, ref string filename) {
            // Invoke finds serialization metadata by matching this string to a method of this
            // class. Renaming either side without the other breaks the call, and the array must
            // keep the parameter order.
            object[] results = this.Invoke("ApplicationUpdateAvailable", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode,
                        isX64,
                        filename});
            // The service sends filename back as the second reply slot, and that reply overwrites
            // whatever the caller passed in.
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        /// <summary>
        /// A ref parameter cannot outlive an asynchronous call, so filename goes in by value here
        /// and comes back through the out parameter of the matching End method.
        /// </summary>
        public System.IAsyncResult BeginApplicationUpdateAvailable(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, string filename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplicationUpdateAvailable", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode,
                        isX64,
                        filename}, callback, asyncState);
        }
        
        public ApplicationUpdateResult EndApplicationUpdateAvailable(System.IAsyncResult asyncResult, out string filename) {
            // EndInvoke waits for the call to finish if it is still running and returns the same
            // reply layout as the blocking form.
            object[] results = this.EndInvoke(asyncResult);
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        /// <summary>
        /// This has the same parameters and reply layout as ApplicationUpdateAvailable. It differs
        /// only in the operation name and SOAPAction, so the two can be swapped without changing
        /// how results are read.
        /// </summary>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ApplicationUpdateAvailableForPC600", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationUpdateResult ApplicationUpdateAvailableForPC600(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, ref string filename) {
            object[] results = this.Invoke("ApplicationUpdateAvailableForPC600", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode,
                        isX64,
                        filename});
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        public System.IAsyncResult BeginApplicationUpdateAvailableForPC600(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, string filename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplicationUpdateAvailableForPC600", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode,
                        isX64,
                        filename}, callback, asyncState);
        }
        
        public ApplicationUpdateResult EndApplicationUpdateAvailableForPC600(System.IAsyncResult asyncResult, out string filename) {
            object[] results = this.EndInvoke(asyncResult);
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLatestInstallerDownloadUrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLatestInstallerDownloadUrl(int programCode, int applicationCode, bool isX86, ref System.DateTime UploadTime, ref string BuildVersion) {
            object[] results = this.Invoke("GetLatestInstallerDownloadUrl", new object[] {
                        programCode,
                        applicationCode,
                        isX86,
                        UploadTime,
                        BuildVersion});
            // Slot 1 holds the upload time and slot 2 the build version, the order in which they
            // are declared. For example, a reply of {url, time, "1.2"} sets UploadTime to time and
            // BuildVersion to "1.2", and the method returns url. The cast unboxes slot 1, so it
            // must be a DateTime.
            UploadTime = ((System.DateTime)(results[1]));
            BuildVersion = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetLatestInstallerDownloadUrl(int programCode, int applicationCode, bool isX86, System.DateTime UploadTime, string BuildVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestInstallerDownloadUrl", new object[] {
                        programCode,
                        applicationCode,
                        isX86,
                        UploadTime,
                        BuildVersion}, callback, asyncState);
        }
        
        /// <summary>
        /// Both values that the blocking form passes by ref come back here as out parameters, taken
        /// from the same reply slots.
        /// </summary>
        public string EndGetLatestInstallerDownloadUrl(System.IAsyncResult asyncResult, out System.DateTime UploadTime, out string BuildVersion) {
            object[] results = this.EndInvoke(asyncResult);
            UploadTime = ((System.DateTime)(results[1]));
            BuildVersion = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewsAndAlerts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewsAndAlerts(string versionString, string serialNumber, int programCode, int applicationCode) {
            // This call has no ref parameters, so the reply array carries only the return value.
            object[] results = this.Invoke("GetNewsAndAlerts", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode});
            return ((string)(results[0]));
        }
        
        public System.IAsyncResult BeginGetNewsAndAlerts(string versionString, string serialNumber, int programCode, int applicationCode, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetNewsAndAlerts", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode}, callback, asyncState);
        }
        
        public string EndGetNewsAndAlerts(System.IAsyncResult asyncResult) {
            // Slot 0 is the only value read, because this operation has no ref or out parameters.
            object[] results = this.EndInvoke(asyncResult);
            return ((string)(results[0]));
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLatestUpgrade", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationUpdateResult GetLatestUpgrade(int updateManagerMajorVersion, int programCode, int applicationCode, bool isX86, ref string filename, ref string version) {
            // The service receives filename and version as inputs and may replace both in its
            // reply.
            object[] results = this.Invoke("GetLatestUpgrade", new object[] {
                        updateManagerMajorVersion,
                        programCode,
                        applicationCode,
                        isX86,
                        filename,
                        version});
            // Slot 1 maps to filename and slot 2 to version. Swapping the declaration order of the
            // two parameters would put each value in the wrong variable.
            filename = ((string)(results[1]));
            version = ((string)(results[2]));
            return ((ApplicationUpdateResult)(results[0]));
        }

        /// <summary>
        /// The current filename and version are passed in by value. Their updated values are read
        /// back in EndGetLatestUpgrade.
        /// </summary>
        public System.IAsyncResult BeginGetLatestUpgrade(int updateManagerMajorVersion, int programCode, int applicationCode, bool isX86, string filename, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestUpgrade", new object[] {
                        updateManagerMajorVersion,
                        programCode,
                        applicationCode,
                        isX86,
                        filename,
                        version}, callback, asyncState);
        }
        
        public ApplicationUpdateResult EndGetLatestUpgrade(System.IAsyncResult asyncResult, out string filename, out string version) {
            object[] results = this.EndInvoke(asyncResult);
            filename = ((string)(results[1]));
            version = ((string)(results[2]));
            return ((ApplicationUpdateResult)(results[0]));
        }
    }
    
    /// <summary>
    /// The XML serializer reads and writes this enum by member name, so renaming a member breaks
    /// the mapping to the service's values.
    /// </summary>
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum ApplicationUpdateResult {
        
        /// <summary>
        /// As the first member, this is 0, which is also the default value of an unset
        /// ApplicationUpdateResult.
        /// </summary>
        UpdateNotAvailable,
        
        UpdateAvailable,
    }
}
