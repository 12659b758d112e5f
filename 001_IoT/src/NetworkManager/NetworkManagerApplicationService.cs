namespace NetworkManager {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.Web.Services.Protocols;
    using System.ComponentModel;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="NetworkManagerApplicationSoapBinding", Namespace="http://network.linksmart.eu")]
    public class NetworkManagerApplicationService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback removeHIDOperationCompleted;
        private System.Threading.SendOrPostCallback createCryptoHIDOperationCompleted;
        private System.Threading.SendOrPostCallback openSessionOperationCompleted;
        private System.Threading.SendOrPostCallback sendDataOperationCompleted;
        private System.Threading.SendOrPostCallback receiveDataOperationCompleted;
        private System.Threading.SendOrPostCallback closeSessionOperationCompleted;
        private System.Threading.SendOrPostCallback getSessionParameterOperationCompleted;
        private System.Threading.SendOrPostCallback setSessionParameterOperationCompleted;
        private System.Threading.SendOrPostCallback synchronizeSessionsListOperationCompleted;
        private System.Threading.SendOrPostCallback addSessionRemoteClientOperationCompleted;
        private System.Threading.SendOrPostCallback createHIDOperationCompleted;
        private System.Threading.SendOrPostCallback createHID1OperationCompleted;
        private System.Threading.SendOrPostCallback createHIDwDescOperationCompleted;
        private System.Threading.SendOrPostCallback createHIDwDesc1OperationCompleted;
        private System.Threading.SendOrPostCallback createCryptoHIDfromReferenceOperationCompleted;
        private System.Threading.SendOrPostCallback renewHIDOperationCompleted;
        private System.Threading.SendOrPostCallback renewHIDAttributesOperationCompleted;
        private System.Threading.SendOrPostCallback renewHIDInfoOperationCompleted;
        private System.Threading.SendOrPostCallback renewHIDEndpointOperationCompleted;
        private System.Threading.SendOrPostCallback addContextOperationCompleted;
        private System.Threading.SendOrPostCallback getHIDsOperationCompleted;
        private System.Threading.SendOrPostCallback getHIDsAsStringOperationCompleted;
        private System.Threading.SendOrPostCallback getHostHIDsOperationCompleted;
        private System.Threading.SendOrPostCallback getHostHIDsAsStringOperationCompleted;
        private System.Threading.SendOrPostCallback getContextHIDsOperationCompleted;
        private System.Threading.SendOrPostCallback getContextHIDsAsStringOperationCompleted;
        private System.Threading.SendOrPostCallback getHIDsbyDescriptionOperationCompleted;
        private System.Threading.SendOrPostCallback getHIDsbyDescriptionAsStringOperationCompleted;
        private System.Threading.SendOrPostCallback getHostHIDsbyDescriptionOperationCompleted;
        private System.Threading.SendOrPostCallback getHostHIDsbyDescriptionAsStringOperationCompleted;
        private System.Threading.SendOrPostCallback getDescriptionbyHIDOperationCompleted;
        private System.Threading.SendOrPostCallback getIPbyHIDOperationCompleted;
        private System.Threading.SendOrPostCallback getEndpointbyHIDOperationCompleted;
        private System.Threading.SendOrPostCallback removeAllHIDOperationCompleted;
        private System.Threading.SendOrPostCallback startNMOperationCompleted;
        private System.Threading.SendOrPostCallback stopNMOperationCompleted;
        private System.Threading.SendOrPostCallback getNMPositionOperationCompleted;
        private System.Threading.SendOrPostCallback getNMPositionAuthOperationCompleted;
        private System.Threading.SendOrPostCallback getInformationAssociatedWithHIDOperationCompleted;
        private System.Threading.SendOrPostCallback getHIDByAttributesOperationCompleted;
        private bool useDefaultCredentialsSetExplicitly;
        
        /// <remarks/>
        public NetworkManagerApplicationService() {
            this.Url = global::IoTResourceApplication.Properties.Settings.Default.NetworkManagerUrl;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event removeHIDCompletedEventHandler removeHIDCompleted;
        
        /// <remarks/>
        public event createCryptoHIDCompletedEventHandler createCryptoHIDCompleted;
        
        /// <remarks/>
        public event openSessionCompletedEventHandler openSessionCompleted;
        
        /// <remarks/>
        public event sendDataCompletedEventHandler sendDataCompleted;
        
        /// <remarks/>
        public event receiveDataCompletedEventHandler receiveDataCompleted;
        
        /// <remarks/>
        public event closeSessionCompletedEventHandler closeSessionCompleted;
        
        /// <remarks/>
        public event getSessionParameterCompletedEventHandler getSessionParameterCompleted;
        
        /// <remarks/>
        public event setSessionParameterCompletedEventHandler setSessionParameterCompleted;
        
        /// <remarks/>
        public event synchronizeSessionsListCompletedEventHandler synchronizeSessionsListCompleted;
        
        /// <remarks/>
        public event addSessionRemoteClientCompletedEventHandler addSessionRemoteClientCompleted;
        
        /// <remarks/>
        public event createHIDCompletedEventHandler createHIDCompleted;
        
        /// <remarks/>
        public event createHID1CompletedEventHandler createHID1Completed;
        
        /// <remarks/>
        public event createHIDwDescCompletedEventHandler createHIDwDescCompleted;
        
        /// <remarks/>
        public event createHIDwDesc1CompletedEventHandler createHIDwDesc1Completed;
        
        /// <remarks/>
        public event createCryptoHIDfromReferenceCompletedEventHandler createCryptoHIDfromReferenceCompleted;
        
        /// <remarks/>
        public event renewHIDCompletedEventHandler renewHIDCompleted;
        
        /// <remarks/>
        public event renewHIDAttributesCompletedEventHandler renewHIDAttributesCompleted;
        
        /// <remarks/>
        public event renewHIDInfoCompletedEventHandler renewHIDInfoCompleted;
        
        /// <remarks/>
        public event renewHIDEndpointCompletedEventHandler renewHIDEndpointCompleted;
        
        /// <remarks/>
        public event addContextCompletedEventHandler addContextCompleted;
        
        /// <remarks/>
        public event getHIDsCompletedEventHandler getHIDsCompleted;
        
        /// <remarks/>
        public event getHIDsAsStringCompletedEventHandler getHIDsAsStringCompleted;
        
        /// <remarks/>
        public event getHostHIDsCompletedEventHandler getHostHIDsCompleted;
        
        /// <remarks/>
        public event getHostHIDsAsStringCompletedEventHandler getHostHIDsAsStringCompleted;
        
        /// <remarks/>
        public event getContextHIDsCompletedEventHandler getContextHIDsCompleted;
        
        /// <remarks/>
        public event getContextHIDsAsStringCompletedEventHandler getContextHIDsAsStringCompleted;
        
        /// <remarks/>
        public event getHIDsbyDescriptionCompletedEventHandler getHIDsbyDescriptionCompleted;
        
        /// <remarks/>
        public event getHIDsbyDescriptionAsStringCompletedEventHandler getHIDsbyDescriptionAsStringCompleted;
        
        /// <remarks/>
        public event getHostHIDsbyDescriptionCompletedEventHandler getHostHIDsbyDescriptionCompleted;
        
        /// <remarks/>
        public event getHostHIDsbyDescriptionAsStringCompletedEventHandler getHostHIDsbyDescriptionAsStringCompleted;
        
        /// <remarks/>
        public event getDescriptionbyHIDCompletedEventHandler getDescriptionbyHIDCompleted;
        
        /// <remarks/>
        public event getIPbyHIDCompletedEventHandler getIPbyHIDCompleted;
        
        /// <remarks/>
        public event getEndpointbyHIDCompletedEventHandler getEndpointbyHIDCompleted;
        
        /// <remarks/>
        public event removeAllHIDCompletedEventHandler removeAllHIDCompleted;
        
        /// <remarks/>
        public event startNMCompletedEventHandler startNMCompleted;
        
        /// <remarks/>
        public event stopNMCompletedEventHandler stopNMCompleted;
        
        /// <remarks/>
        public event getNMPositionCompletedEventHandler getNMPositionCompleted;
        
        /// <remarks/>
        public event getNMPositionAuthCompletedEventHandler getNMPositionAuthCompleted;
        
        /// <remarks/>
        public event getInformationAssociatedWithHIDCompletedEventHandler getInformationAssociatedWithHIDCompleted;
        
        /// <remarks/>
        public event getHIDByAttributesCompletedEventHandler getHIDByAttributesCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void removeHID(string in0) {
            this.Invoke("removeHID", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public void removeHIDAsync(string in0) {
            this.removeHIDAsync(in0, null);
        }
        
        /// <remarks/>
        public void removeHIDAsync(string in0, object userState) {
            if ((this.removeHIDOperationCompleted == null)) {
                this.removeHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveHIDOperationCompleted);
            }
            this.InvokeAsync("removeHID", new object[] {
                        in0}, this.removeHIDOperationCompleted, userState);
        }
        
        private void OnremoveHIDOperationCompleted(object arg) {
            if ((this.removeHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.removeHIDCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("createCryptoHIDReturn")]
        public CryptoHIDResult createCryptoHID(string in0, string in1) {
            object[] results = this.Invoke("createCryptoHID", new object[] {
                        in0,
                        in1});
            return ((CryptoHIDResult)(results[0]));
        }
        
        /// <remarks/>
        public void createCryptoHIDAsync(string in0, string in1) {
            this.createCryptoHIDAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void createCryptoHIDAsync(string in0, string in1, object userState) {
            if ((this.createCryptoHIDOperationCompleted == null)) {
                this.createCryptoHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateCryptoHIDOperationCompleted);
            }
            this.InvokeAsync("createCryptoHID", new object[] {
                        in0,
                        in1}, this.createCryptoHIDOperationCompleted, userState);
        }
        
        private void OncreateCryptoHIDOperationCompleted(object arg) {
            if ((this.createCryptoHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createCryptoHIDCompleted(this, new createCryptoHIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("openSessionReturn")]
        public string openSession(string in0, string in1) {
            object[] results = this.Invoke("openSession", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void openSessionAsync(string in0, string in1) {
            this.openSessionAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void openSessionAsync(string in0, string in1, object userState) {
            if ((this.openSessionOperationCompleted == null)) {
                this.openSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnopenSessionOperationCompleted);
            }
            this.InvokeAsync("openSession", new object[] {
                        in0,
                        in1}, this.openSessionOperationCompleted, userState);
        }
        
        private void OnopenSessionOperationCompleted(object arg) {
            if ((this.openSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.openSessionCompleted(this, new openSessionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("sendDataReturn")]
        public NMResponse sendData(string in0, string in1, string in2, string in3) {
            object[] results = this.Invoke("sendData", new object[] {
                        in0,
                        in1,
                        in2,
                        in3});
            return ((NMResponse)(results[0]));
        }
        
        /// <remarks/>
        public void sendDataAsync(string in0, string in1, string in2, string in3) {
            this.sendDataAsync(in0, in1, in2, in3, null);
        }
        
        /// <remarks/>
        public void sendDataAsync(string in0, string in1, string in2, string in3, object userState) {
            if ((this.sendDataOperationCompleted == null)) {
                this.sendDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsendDataOperationCompleted);
            }
            this.InvokeAsync("sendData", new object[] {
                        in0,
                        in1,
                        in2,
                        in3}, this.sendDataOperationCompleted, userState);
        }
        
        private void OnsendDataOperationCompleted(object arg) {
            if ((this.sendDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.sendDataCompleted(this, new sendDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("receiveDataReturn")]
        public NMResponse receiveData(string in0, string in1, string in2, string in3) {
            object[] results = this.Invoke("receiveData", new object[] {
                        in0,
                        in1,
                        in2,
                        in3});
            return ((NMResponse)(results[0]));
        }
        
        /// <remarks/>
        public void receiveDataAsync(string in0, string in1, string in2, string in3) {
            this.receiveDataAsync(in0, in1, in2, in3, null);
        }
        
        /// <remarks/>
        public void receiveDataAsync(string in0, string in1, string in2, string in3, object userState) {
            if ((this.receiveDataOperationCompleted == null)) {
                this.receiveDataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnreceiveDataOperationCompleted);
            }
            this.InvokeAsync("receiveData", new object[] {
                        in0,
                        in1,
                        in2,
                        in3}, this.receiveDataOperationCompleted, userState);
        }
        
        private void OnreceiveDataOperationCompleted(object arg) {
            if ((this.receiveDataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.receiveDataCompleted(this, new receiveDataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void closeSession(string in0) {
            this.Invoke("closeSession", new object[] {
                        in0});
        }
        
        /// <remarks/>
        public void closeSessionAsync(string in0) {
            this.closeSessionAsync(in0, null);
        }
        
        /// <remarks/>
        public void closeSessionAsync(string in0, object userState) {
            if ((this.closeSessionOperationCompleted == null)) {
                this.closeSessionOperationCompleted = new System.Threading.SendOrPostCallback(this.OncloseSessionOperationCompleted);
            }
            this.InvokeAsync("closeSession", new object[] {
                        in0}, this.closeSessionOperationCompleted, userState);
        }
        
        private void OncloseSessionOperationCompleted(object arg) {
            if ((this.closeSessionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.closeSessionCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getSessionParameterReturn")]
        public string getSessionParameter(string in0, string in1) {
            object[] results = this.Invoke("getSessionParameter", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getSessionParameterAsync(string in0, string in1) {
            this.getSessionParameterAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void getSessionParameterAsync(string in0, string in1, object userState) {
            if ((this.getSessionParameterOperationCompleted == null)) {
                this.getSessionParameterOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetSessionParameterOperationCompleted);
            }
            this.InvokeAsync("getSessionParameter", new object[] {
                        in0,
                        in1}, this.getSessionParameterOperationCompleted, userState);
        }
        
        private void OngetSessionParameterOperationCompleted(object arg) {
            if ((this.getSessionParameterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getSessionParameterCompleted(this, new getSessionParameterCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void setSessionParameter(string in0, string in1, string in2) {
            this.Invoke("setSessionParameter", new object[] {
                        in0,
                        in1,
                        in2});
        }
        
        /// <remarks/>
        public void setSessionParameterAsync(string in0, string in1, string in2) {
            this.setSessionParameterAsync(in0, in1, in2, null);
        }
        
        /// <remarks/>
        public void setSessionParameterAsync(string in0, string in1, string in2, object userState) {
            if ((this.setSessionParameterOperationCompleted == null)) {
                this.setSessionParameterOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetSessionParameterOperationCompleted);
            }
            this.InvokeAsync("setSessionParameter", new object[] {
                        in0,
                        in1,
                        in2}, this.setSessionParameterOperationCompleted, userState);
        }
        
        private void OnsetSessionParameterOperationCompleted(object arg) {
            if ((this.setSessionParameterCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.setSessionParameterCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [return: System.Xml.Serialization.XmlArrayAttribute("synchronizeSessionsListReturn")]
        public object[] synchronizeSessionsList(string in0, string in1) {
            object[] results = this.Invoke("synchronizeSessionsList", new object[] {
                        in0,
                        in1});
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        public void synchronizeSessionsListAsync(string in0, string in1) {
            this.synchronizeSessionsListAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void synchronizeSessionsListAsync(string in0, string in1, object userState) {
            if ((this.synchronizeSessionsListOperationCompleted == null)) {
                this.synchronizeSessionsListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsynchronizeSessionsListOperationCompleted);
            }
            this.InvokeAsync("synchronizeSessionsList", new object[] {
                        in0,
                        in1}, this.synchronizeSessionsListOperationCompleted, userState);
        }
        
        private void OnsynchronizeSessionsListOperationCompleted(object arg) {
            if ((this.synchronizeSessionsListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.synchronizeSessionsListCompleted(this, new synchronizeSessionsListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void addSessionRemoteClient(string in0, string in1, string in2) {
            this.Invoke("addSessionRemoteClient", new object[] {
                        in0,
                        in1,
                        in2});
        }
        
        /// <remarks/>
        public void addSessionRemoteClientAsync(string in0, string in1, string in2) {
            this.addSessionRemoteClientAsync(in0, in1, in2, null);
        }
        
        /// <remarks/>
        public void addSessionRemoteClientAsync(string in0, string in1, string in2, object userState) {
            if ((this.addSessionRemoteClientOperationCompleted == null)) {
                this.addSessionRemoteClientOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddSessionRemoteClientOperationCompleted);
            }
            this.InvokeAsync("addSessionRemoteClient", new object[] {
                        in0,
                        in1,
                        in2}, this.addSessionRemoteClientOperationCompleted, userState);
        }
        
        private void OnaddSessionRemoteClientOperationCompleted(object arg) {
            if ((this.addSessionRemoteClientCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addSessionRemoteClientCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("createHIDReturn")]
        public string createHID() {
            object[] results = this.Invoke("createHID", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void createHIDAsync() {
            this.createHIDAsync(null);
        }
        
        /// <remarks/>
        public void createHIDAsync(object userState) {
            if ((this.createHIDOperationCompleted == null)) {
                this.createHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateHIDOperationCompleted);
            }
            this.InvokeAsync("createHID", new object[0], this.createHIDOperationCompleted, userState);
        }
        
        private void OncreateHIDOperationCompleted(object arg) {
            if ((this.createHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createHIDCompleted(this, new createHIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="createHID1")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestElementName="createHID", RequestNamespace="http://network.linksmart.eu", ResponseElementName="createHIDResponse", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("createHIDReturn")]
        public string createHID(long in0, int in1) {
            object[] results = this.Invoke("createHID1", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void createHID1Async(long in0, int in1) {
            this.createHID1Async(in0, in1, null);
        }
        
        /// <remarks/>
        public void createHID1Async(long in0, int in1, object userState) {
            if ((this.createHID1OperationCompleted == null)) {
                this.createHID1OperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateHID1OperationCompleted);
            }
            this.InvokeAsync("createHID1", new object[] {
                        in0,
                        in1}, this.createHID1OperationCompleted, userState);
        }
        
        private void OncreateHID1OperationCompleted(object arg) {
            if ((this.createHID1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createHID1Completed(this, new createHID1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("createHIDwDescReturn")]
        public string createHIDwDesc(long in0, int in1, string in2, string in3) {
            object[] results = this.Invoke("createHIDwDesc", new object[] {
                        in0,
                        in1,
                        in2,
                        in3});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void createHIDwDescAsync(long in0, int in1, string in2, string in3) {
            this.createHIDwDescAsync(in0, in1, in2, in3, null);
        }
        
        /// <remarks/>
        public void createHIDwDescAsync(long in0, int in1, string in2, string in3, object userState) {
            if ((this.createHIDwDescOperationCompleted == null)) {
                this.createHIDwDescOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateHIDwDescOperationCompleted);
            }
            this.InvokeAsync("createHIDwDesc", new object[] {
                        in0,
                        in1,
                        in2,
                        in3}, this.createHIDwDescOperationCompleted, userState);
        }
        
        private void OncreateHIDwDescOperationCompleted(object arg) {
            if ((this.createHIDwDescCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createHIDwDescCompleted(this, new createHIDwDescCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.WebMethodAttribute(MessageName="createHIDwDesc1")]
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestElementName="createHIDwDesc", RequestNamespace="http://network.linksmart.eu", ResponseElementName="createHIDwDescResponse", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("createHIDwDescReturn")]
        public string createHIDwDesc(string in0, string in1) {
            object[] results = this.Invoke("createHIDwDesc1", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void createHIDwDesc1Async(string in0, string in1) {
            this.createHIDwDesc1Async(in0, in1, null);
        }
        
        /// <remarks/>
        public void createHIDwDesc1Async(string in0, string in1, object userState) {
            if ((this.createHIDwDesc1OperationCompleted == null)) {
                this.createHIDwDesc1OperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateHIDwDesc1OperationCompleted);
            }
            this.InvokeAsync("createHIDwDesc1", new object[] {
                        in0,
                        in1}, this.createHIDwDesc1OperationCompleted, userState);
        }
        
        private void OncreateHIDwDesc1OperationCompleted(object arg) {
            if ((this.createHIDwDesc1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createHIDwDesc1Completed(this, new createHIDwDesc1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("createCryptoHIDfromReferenceReturn")]
        public string createCryptoHIDfromReference(string in0, string in1) {
            object[] results = this.Invoke("createCryptoHIDfromReference", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void createCryptoHIDfromReferenceAsync(string in0, string in1) {
            this.createCryptoHIDfromReferenceAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void createCryptoHIDfromReferenceAsync(string in0, string in1, object userState) {
            if ((this.createCryptoHIDfromReferenceOperationCompleted == null)) {
                this.createCryptoHIDfromReferenceOperationCompleted = new System.Threading.SendOrPostCallback(this.OncreateCryptoHIDfromReferenceOperationCompleted);
            }
            this.InvokeAsync("createCryptoHIDfromReference", new object[] {
                        in0,
                        in1}, this.createCryptoHIDfromReferenceOperationCompleted, userState);
        }
        
        private void OncreateCryptoHIDfromReferenceOperationCompleted(object arg) {
            if ((this.createCryptoHIDfromReferenceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.createCryptoHIDfromReferenceCompleted(this, new createCryptoHIDfromReferenceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("renewHIDReturn")]
        public string renewHID(long in0, int in1, string in2) {
            object[] results = this.Invoke("renewHID", new object[] {
                        in0,
                        in1,
                        in2});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void renewHIDAsync(long in0, int in1, string in2) {
            this.renewHIDAsync(in0, in1, in2, null);
        }
        
        /// <remarks/>
        public void renewHIDAsync(long in0, int in1, string in2, object userState) {
            if ((this.renewHIDOperationCompleted == null)) {
                this.renewHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrenewHIDOperationCompleted);
            }
            this.InvokeAsync("renewHID", new object[] {
                        in0,
                        in1,
                        in2}, this.renewHIDOperationCompleted, userState);
        }
        
        private void OnrenewHIDOperationCompleted(object arg) {
            if ((this.renewHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.renewHIDCompleted(this, new renewHIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("renewHIDAttributesReturn")]
        public bool renewHIDAttributes(string in0, string in1, string in2) {
            object[] results = this.Invoke("renewHIDAttributes", new object[] {
                        in0,
                        in1,
                        in2});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void renewHIDAttributesAsync(string in0, string in1, string in2) {
            this.renewHIDAttributesAsync(in0, in1, in2, null);
        }
        
        /// <remarks/>
        public void renewHIDAttributesAsync(string in0, string in1, string in2, object userState) {
            if ((this.renewHIDAttributesOperationCompleted == null)) {
                this.renewHIDAttributesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrenewHIDAttributesOperationCompleted);
            }
            this.InvokeAsync("renewHIDAttributes", new object[] {
                        in0,
                        in1,
                        in2}, this.renewHIDAttributesOperationCompleted, userState);
        }
        
        private void OnrenewHIDAttributesOperationCompleted(object arg) {
            if ((this.renewHIDAttributesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.renewHIDAttributesCompleted(this, new renewHIDAttributesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("renewHIDInfoReturn")]
        public string renewHIDInfo(string in0, string in1, string in2) {
            object[] results = this.Invoke("renewHIDInfo", new object[] {
                        in0,
                        in1,
                        in2});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void renewHIDInfoAsync(string in0, string in1, string in2) {
            this.renewHIDInfoAsync(in0, in1, in2, null);
        }
        
        /// <remarks/>
        public void renewHIDInfoAsync(string in0, string in1, string in2, object userState) {
            if ((this.renewHIDInfoOperationCompleted == null)) {
                this.renewHIDInfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrenewHIDInfoOperationCompleted);
            }
            this.InvokeAsync("renewHIDInfo", new object[] {
                        in0,
                        in1,
                        in2}, this.renewHIDInfoOperationCompleted, userState);
        }
        
        private void OnrenewHIDInfoOperationCompleted(object arg) {
            if ((this.renewHIDInfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.renewHIDInfoCompleted(this, new renewHIDInfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("renewHIDEndpointReturn")]
        public bool renewHIDEndpoint(string in0, string in1, string in2) {
            object[] results = this.Invoke("renewHIDEndpoint", new object[] {
                        in0,
                        in1,
                        in2});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void renewHIDEndpointAsync(string in0, string in1, string in2) {
            this.renewHIDEndpointAsync(in0, in1, in2, null);
        }
        
        /// <remarks/>
        public void renewHIDEndpointAsync(string in0, string in1, string in2, object userState) {
            if ((this.renewHIDEndpointOperationCompleted == null)) {
                this.renewHIDEndpointOperationCompleted = new System.Threading.SendOrPostCallback(this.OnrenewHIDEndpointOperationCompleted);
            }
            this.InvokeAsync("renewHIDEndpoint", new object[] {
                        in0,
                        in1,
                        in2}, this.renewHIDEndpointOperationCompleted, userState);
        }
        
        private void OnrenewHIDEndpointOperationCompleted(object arg) {
            if ((this.renewHIDEndpointCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.renewHIDEndpointCompleted(this, new renewHIDEndpointCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("addContextReturn")]
        public string addContext(long in0, string in1) {
            object[] results = this.Invoke("addContext", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void addContextAsync(long in0, string in1) {
            this.addContextAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void addContextAsync(long in0, string in1, object userState) {
            if ((this.addContextOperationCompleted == null)) {
                this.addContextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddContextOperationCompleted);
            }
            this.InvokeAsync("addContext", new object[] {
                        in0,
                        in1}, this.addContextOperationCompleted, userState);
        }
        
        private void OnaddContextOperationCompleted(object arg) {
            if ((this.addContextCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.addContextCompleted(this, new addContextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [return: System.Xml.Serialization.XmlArrayAttribute("getHIDsReturn")]
        public object[] getHIDs() {
            object[] results = this.Invoke("getHIDs", new object[0]);
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        public void getHIDsAsync() {
            this.getHIDsAsync(null);
        }
        
        /// <remarks/>
        public void getHIDsAsync(object userState) {
            if ((this.getHIDsOperationCompleted == null)) {
                this.getHIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHIDsOperationCompleted);
            }
            this.InvokeAsync("getHIDs", new object[0], this.getHIDsOperationCompleted, userState);
        }
        
        private void OngetHIDsOperationCompleted(object arg) {
            if ((this.getHIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHIDsCompleted(this, new getHIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getHIDsAsStringReturn")]
        public string getHIDsAsString() {
            object[] results = this.Invoke("getHIDsAsString", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getHIDsAsStringAsync() {
            this.getHIDsAsStringAsync(null);
        }
        
        /// <remarks/>
        public void getHIDsAsStringAsync(object userState) {
            if ((this.getHIDsAsStringOperationCompleted == null)) {
                this.getHIDsAsStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHIDsAsStringOperationCompleted);
            }
            this.InvokeAsync("getHIDsAsString", new object[0], this.getHIDsAsStringOperationCompleted, userState);
        }
        
        private void OngetHIDsAsStringOperationCompleted(object arg) {
            if ((this.getHIDsAsStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHIDsAsStringCompleted(this, new getHIDsAsStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [return: System.Xml.Serialization.XmlArrayAttribute("getHostHIDsReturn")]
        public object[] getHostHIDs() {
            object[] results = this.Invoke("getHostHIDs", new object[0]);
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        public void getHostHIDsAsync() {
            this.getHostHIDsAsync(null);
        }
        
        /// <remarks/>
        public void getHostHIDsAsync(object userState) {
            if ((this.getHostHIDsOperationCompleted == null)) {
                this.getHostHIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHostHIDsOperationCompleted);
            }
            this.InvokeAsync("getHostHIDs", new object[0], this.getHostHIDsOperationCompleted, userState);
        }
        
        private void OngetHostHIDsOperationCompleted(object arg) {
            if ((this.getHostHIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHostHIDsCompleted(this, new getHostHIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getHostHIDsAsStringReturn")]
        public string getHostHIDsAsString() {
            object[] results = this.Invoke("getHostHIDsAsString", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getHostHIDsAsStringAsync() {
            this.getHostHIDsAsStringAsync(null);
        }
        
        /// <remarks/>
        public void getHostHIDsAsStringAsync(object userState) {
            if ((this.getHostHIDsAsStringOperationCompleted == null)) {
                this.getHostHIDsAsStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHostHIDsAsStringOperationCompleted);
            }
            this.InvokeAsync("getHostHIDsAsString", new object[0], this.getHostHIDsAsStringOperationCompleted, userState);
        }
        
        private void OngetHostHIDsAsStringOperationCompleted(object arg) {
            if ((this.getHostHIDsAsStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHostHIDsAsStringCompleted(this, new getHostHIDsAsStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [return: System.Xml.Serialization.XmlArrayAttribute("getContextHIDsReturn")]
        public object[] getContextHIDs(string in0, string in1) {
            object[] results = this.Invoke("getContextHIDs", new object[] {
                        in0,
                        in1});
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        public void getContextHIDsAsync(string in0, string in1) {
            this.getContextHIDsAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void getContextHIDsAsync(string in0, string in1, object userState) {
            if ((this.getContextHIDsOperationCompleted == null)) {
                this.getContextHIDsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetContextHIDsOperationCompleted);
            }
            this.InvokeAsync("getContextHIDs", new object[] {
                        in0,
                        in1}, this.getContextHIDsOperationCompleted, userState);
        }
        
        private void OngetContextHIDsOperationCompleted(object arg) {
            if ((this.getContextHIDsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getContextHIDsCompleted(this, new getContextHIDsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getContextHIDsAsStringReturn")]
        public string getContextHIDsAsString(string in0, string in1) {
            object[] results = this.Invoke("getContextHIDsAsString", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getContextHIDsAsStringAsync(string in0, string in1) {
            this.getContextHIDsAsStringAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void getContextHIDsAsStringAsync(string in0, string in1, object userState) {
            if ((this.getContextHIDsAsStringOperationCompleted == null)) {
                this.getContextHIDsAsStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetContextHIDsAsStringOperationCompleted);
            }
            this.InvokeAsync("getContextHIDsAsString", new object[] {
                        in0,
                        in1}, this.getContextHIDsAsStringOperationCompleted, userState);
        }
        
        private void OngetContextHIDsAsStringOperationCompleted(object arg) {
            if ((this.getContextHIDsAsStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getContextHIDsAsStringCompleted(this, new getContextHIDsAsStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        [return: System.Xml.Serialization.XmlArrayAttribute("getHIDsbyDescriptionReturn")]
        public object[] getHIDsbyDescription(string in0) {
            object[] results = this.Invoke("getHIDsbyDescription", new object[] {
                        in0});
            return ((object[])(results[0]));
        }
        
        /// <remarks/>
        public void getHIDsbyDescriptionAsync(string in0) {
            this.getHIDsbyDescriptionAsync(in0, null);
        }
        
        /// <remarks/>
        public void getHIDsbyDescriptionAsync(string in0, object userState) {
            if ((this.getHIDsbyDescriptionOperationCompleted == null)) {
                this.getHIDsbyDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHIDsbyDescriptionOperationCompleted);
            }
            this.InvokeAsync("getHIDsbyDescription", new object[] {
                        in0}, this.getHIDsbyDescriptionOperationCompleted, userState);
        }
        
        private void OngetHIDsbyDescriptionOperationCompleted(object arg) {
            if ((this.getHIDsbyDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHIDsbyDescriptionCompleted(this, new getHIDsbyDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getHIDsbyDescriptionAsStringReturn")]
        public string getHIDsbyDescriptionAsString(string in0) {
            object[] results = this.Invoke("getHIDsbyDescriptionAsString", new object[] {
                        in0});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getHIDsbyDescriptionAsStringAsync(string in0) {
            this.getHIDsbyDescriptionAsStringAsync(in0, null);
        }
        
        /// <remarks/>
        public void getHIDsbyDescriptionAsStringAsync(string in0, object userState) {
            if ((this.getHIDsbyDescriptionAsStringOperationCompleted == null)) {
                this.getHIDsbyDescriptionAsStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHIDsbyDescriptionAsStringOperationCompleted);
            }
            this.InvokeAsync("getHIDsbyDescriptionAsString", new object[] {
                        in0}, this.getHIDsbyDescriptionAsStringOperationCompleted, userState);
        }
        
        private void OngetHIDsbyDescriptionAsStringOperationCompleted(object arg) {
            if ((this.getHIDsbyDescriptionAsStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHIDsbyDescriptionAsStringCompleted(this, new getHIDsbyDescriptionAsStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("getHostHIDsbyDescriptionReturn")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] getHostHIDsbyDescription(string in0) {
            object[] results = this.Invoke("getHostHIDsbyDescription", new object[] {
                        in0});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void getHostHIDsbyDescriptionAsync(string in0) {
            this.getHostHIDsbyDescriptionAsync(in0, null);
        }
        
        /// <remarks/>
        public void getHostHIDsbyDescriptionAsync(string in0, object userState) {
            if ((this.getHostHIDsbyDescriptionOperationCompleted == null)) {
                this.getHostHIDsbyDescriptionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHostHIDsbyDescriptionOperationCompleted);
            }
            this.InvokeAsync("getHostHIDsbyDescription", new object[] {
                        in0}, this.getHostHIDsbyDescriptionOperationCompleted, userState);
        }
        
        private void OngetHostHIDsbyDescriptionOperationCompleted(object arg) {
            if ((this.getHostHIDsbyDescriptionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHostHIDsbyDescriptionCompleted(this, new getHostHIDsbyDescriptionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getHostHIDsbyDescriptionAsStringReturn")]
        public string getHostHIDsbyDescriptionAsString(string in0) {
            object[] results = this.Invoke("getHostHIDsbyDescriptionAsString", new object[] {
                        in0});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getHostHIDsbyDescriptionAsStringAsync(string in0) {
            this.getHostHIDsbyDescriptionAsStringAsync(in0, null);
        }
        
        /// <remarks/>
        public void getHostHIDsbyDescriptionAsStringAsync(string in0, object userState) {
            if ((this.getHostHIDsbyDescriptionAsStringOperationCompleted == null)) {
                this.getHostHIDsbyDescriptionAsStringOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHostHIDsbyDescriptionAsStringOperationCompleted);
            }
            this.InvokeAsync("getHostHIDsbyDescriptionAsString", new object[] {
                        in0}, this.getHostHIDsbyDescriptionAsStringOperationCompleted, userState);
        }
        
        private void OngetHostHIDsbyDescriptionAsStringOperationCompleted(object arg) {
            if ((this.getHostHIDsbyDescriptionAsStringCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHostHIDsbyDescriptionAsStringCompleted(this, new getHostHIDsbyDescriptionAsStringCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getDescriptionbyHIDReturn")]
        public string getDescriptionbyHID(string in0) {
            object[] results = this.Invoke("getDescriptionbyHID", new object[] {
                        in0});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getDescriptionbyHIDAsync(string in0) {
            this.getDescriptionbyHIDAsync(in0, null);
        }
        
        /// <remarks/>
        public void getDescriptionbyHIDAsync(string in0, object userState) {
            if ((this.getDescriptionbyHIDOperationCompleted == null)) {
                this.getDescriptionbyHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetDescriptionbyHIDOperationCompleted);
            }
            this.InvokeAsync("getDescriptionbyHID", new object[] {
                        in0}, this.getDescriptionbyHIDOperationCompleted, userState);
        }
        
        private void OngetDescriptionbyHIDOperationCompleted(object arg) {
            if ((this.getDescriptionbyHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getDescriptionbyHIDCompleted(this, new getDescriptionbyHIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getIPbyHIDReturn")]
        public string getIPbyHID(string in0) {
            object[] results = this.Invoke("getIPbyHID", new object[] {
                        in0});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIPbyHIDAsync(string in0) {
            this.getIPbyHIDAsync(in0, null);
        }
        
        /// <remarks/>
        public void getIPbyHIDAsync(string in0, object userState) {
            if ((this.getIPbyHIDOperationCompleted == null)) {
                this.getIPbyHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIPbyHIDOperationCompleted);
            }
            this.InvokeAsync("getIPbyHID", new object[] {
                        in0}, this.getIPbyHIDOperationCompleted, userState);
        }
        
        private void OngetIPbyHIDOperationCompleted(object arg) {
            if ((this.getIPbyHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIPbyHIDCompleted(this, new getIPbyHIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getEndpointbyHIDReturn")]
        public string getEndpointbyHID(string in0) {
            object[] results = this.Invoke("getEndpointbyHID", new object[] {
                        in0});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getEndpointbyHIDAsync(string in0) {
            this.getEndpointbyHIDAsync(in0, null);
        }
        
        /// <remarks/>
        public void getEndpointbyHIDAsync(string in0, object userState) {
            if ((this.getEndpointbyHIDOperationCompleted == null)) {
                this.getEndpointbyHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetEndpointbyHIDOperationCompleted);
            }
            this.InvokeAsync("getEndpointbyHID", new object[] {
                        in0}, this.getEndpointbyHIDOperationCompleted, userState);
        }
        
        private void OngetEndpointbyHIDOperationCompleted(object arg) {
            if ((this.getEndpointbyHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getEndpointbyHIDCompleted(this, new getEndpointbyHIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        public void removeAllHID() {
            this.Invoke("removeAllHID", new object[0]);
        }
        
        /// <remarks/>
        public void removeAllHIDAsync() {
            this.removeAllHIDAsync(null);
        }
        
        /// <remarks/>
        public void removeAllHIDAsync(object userState) {
            if ((this.removeAllHIDOperationCompleted == null)) {
                this.removeAllHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnremoveAllHIDOperationCompleted);
            }
            this.InvokeAsync("removeAllHID", new object[0], this.removeAllHIDOperationCompleted, userState);
        }
        
        private void OnremoveAllHIDOperationCompleted(object arg) {
            if ((this.removeAllHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.removeAllHIDCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("startNMReturn")]
        public string startNM() {
            object[] results = this.Invoke("startNM", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void startNMAsync() {
            this.startNMAsync(null);
        }
        
        /// <remarks/>
        public void startNMAsync(object userState) {
            if ((this.startNMOperationCompleted == null)) {
                this.startNMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstartNMOperationCompleted);
            }
            this.InvokeAsync("startNM", new object[0], this.startNMOperationCompleted, userState);
        }
        
        private void OnstartNMOperationCompleted(object arg) {
            if ((this.startNMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.startNMCompleted(this, new startNMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("stopNMReturn")]
        public string stopNM() {
            object[] results = this.Invoke("stopNM", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void stopNMAsync() {
            this.stopNMAsync(null);
        }
        
        /// <remarks/>
        public void stopNMAsync(object userState) {
            if ((this.stopNMOperationCompleted == null)) {
                this.stopNMOperationCompleted = new System.Threading.SendOrPostCallback(this.OnstopNMOperationCompleted);
            }
            this.InvokeAsync("stopNM", new object[0], this.stopNMOperationCompleted, userState);
        }
        
        private void OnstopNMOperationCompleted(object arg) {
            if ((this.stopNMCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.stopNMCompleted(this, new stopNMCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getNMPositionReturn")]
        public string getNMPosition() {
            object[] results = this.Invoke("getNMPosition", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getNMPositionAsync() {
            this.getNMPositionAsync(null);
        }
        
        /// <remarks/>
        public void getNMPositionAsync(object userState) {
            if ((this.getNMPositionOperationCompleted == null)) {
                this.getNMPositionOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNMPositionOperationCompleted);
            }
            this.InvokeAsync("getNMPosition", new object[0], this.getNMPositionOperationCompleted, userState);
        }
        
        private void OngetNMPositionOperationCompleted(object arg) {
            if ((this.getNMPositionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNMPositionCompleted(this, new getNMPositionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getNMPositionAuthReturn")]
        public string getNMPositionAuth(string in0) {
            object[] results = this.Invoke("getNMPositionAuth", new object[] {
                        in0});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getNMPositionAuthAsync(string in0) {
            this.getNMPositionAuthAsync(in0, null);
        }
        
        /// <remarks/>
        public void getNMPositionAuthAsync(string in0, object userState) {
            if ((this.getNMPositionAuthOperationCompleted == null)) {
                this.getNMPositionAuthOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetNMPositionAuthOperationCompleted);
            }
            this.InvokeAsync("getNMPositionAuth", new object[] {
                        in0}, this.getNMPositionAuthOperationCompleted, userState);
        }
        
        private void OngetNMPositionAuthOperationCompleted(object arg) {
            if ((this.getNMPositionAuthCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getNMPositionAuthCompleted(this, new getNMPositionAuthCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlElementAttribute("getInformationAssociatedWithHIDReturn")]
        public string getInformationAssociatedWithHID(string in0, string in1) {
            object[] results = this.Invoke("getInformationAssociatedWithHID", new object[] {
                        in0,
                        in1});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getInformationAssociatedWithHIDAsync(string in0, string in1) {
            this.getInformationAssociatedWithHIDAsync(in0, in1, null);
        }
        
        /// <remarks/>
        public void getInformationAssociatedWithHIDAsync(string in0, string in1, object userState) {
            if ((this.getInformationAssociatedWithHIDOperationCompleted == null)) {
                this.getInformationAssociatedWithHIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetInformationAssociatedWithHIDOperationCompleted);
            }
            this.InvokeAsync("getInformationAssociatedWithHID", new object[] {
                        in0,
                        in1}, this.getInformationAssociatedWithHIDOperationCompleted, userState);
        }
        
        private void OngetInformationAssociatedWithHIDOperationCompleted(object arg) {
            if ((this.getInformationAssociatedWithHIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getInformationAssociatedWithHIDCompleted(this, new getInformationAssociatedWithHIDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("", RequestNamespace="http://network.linksmart.eu", ResponseNamespace="http://network.linksmart.eu", Use=System.Web.Services.Description.SoapBindingUse.Literal)]
        [return: System.Xml.Serialization.XmlArrayAttribute("getHIDByAttributesReturn")]
        [return: System.Xml.Serialization.XmlArrayItemAttribute("item", Form=System.Xml.Schema.XmlSchemaForm.Unqualified, IsNullable=false)]
        public string[] getHIDByAttributes(string in0, string in1, string in2, long in3, int in4) {
            object[] results = this.Invoke("getHIDByAttributes", new object[] {
                        in0,
                        in1,
                        in2,
                        in3,
                        in4});
            return ((string[])(results[0]));
        }
        
        /// <remarks/>
        public void getHIDByAttributesAsync(string in0, string in1, string in2, long in3, int in4) {
            this.getHIDByAttributesAsync(in0, in1, in2, in3, in4, null);
        }
        
        /// <remarks/>
        public void getHIDByAttributesAsync(string in0, string in1, string in2, long in3, int in4, object userState) 
        {
            if ((this.getHIDByAttributesOperationCompleted == null)) 
            {
                this.getHIDByAttributesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetHIDByAttributesOperationCompleted);
            }

            this.InvokeAsync("getHIDByAttributes", new object[] {
                        in0,
                        in1,
                        in2,
                        in3,
                        in4}, this.getHIDByAttributesOperationCompleted, userState);
        }
        
        private void OngetHIDByAttributesOperationCompleted(object arg) 
        {
            if ((this.getHIDByAttributesCompleted != null)) 
            {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getHIDByAttributesCompleted(this, new getHIDByAttributesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
