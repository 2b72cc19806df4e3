namespace PC600.Infrastructure.Zentevio {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="UpdateWebServiceSoap", Namespace="http://tempuri.org/")]
    public partial class UpdateWebService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public UpdateWebService() {
            this.Url = "http://www.onlineupdate.example/UpdateWebService.asmx";
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/ApplicationUpdateAvailable", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationUpdateResult ApplicationUpdateAvailable(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, ref string filename) {
            object[] results = this.Invoke("ApplicationUpdateAvailable", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode,
                        isX64,
                        filename});
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginApplicationUpdateAvailable(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, string filename, System.AsyncCallback callback, object asyncState) {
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
            object[] results = this.EndInvoke(asyncResult);
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        /// <remarks/>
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
        
        /// <remarks/>
        public System.IAsyncResult BeginApplicationUpdateAvailableForPC600(string versionString, string serialNumber, int programCode, int applicationCode, bool isX64, string filename, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("ApplicationUpdateAvailableForPC600", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode,
                        isX64,
                        filename}, callback, asyncState);
        }
        
        /// <remarks/>
        public ApplicationUpdateResult EndApplicationUpdateAvailableForPC600(System.IAsyncResult asyncResult, out string filename) {
            object[] results = this.EndInvoke(asyncResult);
            filename = ((string)(results[1]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLatestInstallerDownloadUrl", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLatestInstallerDownloadUrl(int programCode, int applicationCode, bool isX86, ref System.DateTime UploadTime, ref string BuildVersion) {
            object[] results = this.Invoke("GetLatestInstallerDownloadUrl", new object[] {
                        programCode,
                        applicationCode,
                        isX86,
                        UploadTime,
                        BuildVersion});
            UploadTime = ((System.DateTime)(results[1]));
            BuildVersion = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLatestInstallerDownloadUrl(int programCode, int applicationCode, bool isX86, System.DateTime UploadTime, string BuildVersion, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestInstallerDownloadUrl", new object[] {
                        programCode,
                        applicationCode,
                        isX86,
                        UploadTime,
                        BuildVersion}, callback, asyncState);
        }
        
        /// <remarks/>
        public string EndGetLatestInstallerDownloadUrl(System.IAsyncResult asyncResult, out System.DateTime UploadTime, out string BuildVersion) {
            object[] results = this.EndInvoke(asyncResult);
            UploadTime = ((System.DateTime)(results[1]));
            BuildVersion = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetNewsAndAlerts", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetNewsAndAlerts(string versionString, string serialNumber, int programCode, int applicationCode) {
            object[] results = this.Invoke("GetNewsAndAlerts", new object[] {
                        versionString,
                        serialNumber,
                        programCode,
                        applicationCode});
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
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://tempuri.org/GetLatestUpgrade", RequestNamespace="http://tempuri.org/", ResponseNamespace="http://tempuri.org/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public ApplicationUpdateResult GetLatestUpgrade(int updateManagerMajorVersion, int programCode, int applicationCode, bool isX86, ref string filename, ref string version) {
            object[] results = this.Invoke("GetLatestUpgrade", new object[] {
                        updateManagerMajorVersion,
                        programCode,
                        applicationCode,
                        isX86,
                        filename,
                        version});
            filename = ((string)(results[1]));
            version = ((string)(results[2]));
            return ((ApplicationUpdateResult)(results[0]));
        }
        
        /// <remarks/>
        public System.IAsyncResult BeginGetLatestUpgrade(int updateManagerMajorVersion, int programCode, int applicationCode, bool isX86, string filename, string version, System.AsyncCallback callback, object asyncState) {
            return this.BeginInvoke("GetLatestUpgrade", new object[] {
                        updateManagerMajorVersion,
                        programCode,
                        applicationCode,
                        isX86,
                        filename,
                        version}, callback, asyncState);
        }
        
        /// <remarks/>
        public ApplicationUpdateResult EndGetLatestUpgrade(System.IAsyncResult asyncResult, out string filename, out string version) {
            object[] results = this.EndInvoke(asyncResult);
            filename = ((string)(results[1]));
            version = ((string)(results[2]));
            return ((ApplicationUpdateResult)(results[0]));
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "2.0.50727.42")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
    public enum ApplicationUpdateResult {
        
        /// <remarks/>
        UpdateNotAvailable,
        
        /// <remarks/>
        UpdateAvailable,
    }
}
