namespace UpgradeFormApplication.UpgradeWebService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUpgradeVersionRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUpgradeVersion", Namespace="http://tempuri.org/", Order=0)]
        public UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionRequestBody Body;
        
        public GetUpgradeVersionRequest() {
        }
        
        public GetUpgradeVersionRequest(UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetUpgradeVersionRequestBody {
        
        public GetUpgradeVersionRequestBody() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUpgradeVersionResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUpgradeVersionResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionResponseBody Body;
        
        public GetUpgradeVersionResponse() {
        }
        
        public GetUpgradeVersionResponse(UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetUpgradeVersionResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetUpgradeVersionResult;
        
        public GetUpgradeVersionResponseBody() {
        }
        
        public GetUpgradeVersionResponseBody(string GetUpgradeVersionResult) {
            this.GetUpgradeVersionResult = GetUpgradeVersionResult;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUpgradeFileNameRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUpgradeFileName", Namespace="http://tempuri.org/", Order=0)]
        public UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameRequestBody Body;
        
        public GetUpgradeFileNameRequest() {
        }
        
        public GetUpgradeFileNameRequest(UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute()]
    public partial class GetUpgradeFileNameRequestBody {
        
        public GetUpgradeFileNameRequestBody() {
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class GetUpgradeFileNameResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUpgradeFileNameResponse", Namespace="http://tempuri.org/", Order=0)]
        public UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameResponseBody Body;
        
        public GetUpgradeFileNameResponse() {
        }
        
        public GetUpgradeFileNameResponse(UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class GetUpgradeFileNameResponseBody {
        
        /// <remarks/>
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetUpgradeFileNameResult;
        
        public GetUpgradeFileNameResponseBody() {
        }
        
        public GetUpgradeFileNameResponseBody(string GetUpgradeFileNameResult) {
            this.GetUpgradeFileNameResult = GetUpgradeFileNameResult;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="UpgradeWebService.Service1Soap")]
    public interface Service1Soap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpgradeVersion", ReplyAction="*")]
        UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionResponse GetUpgradeVersion(UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUpgradeFileName", ReplyAction="*")]
        UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameResponse GetUpgradeFileName(UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class Service1SoapClient : System.ServiceModel.ClientBase<UpgradeFormApplication.UpgradeWebService.Service1Soap>, UpgradeFormApplication.UpgradeWebService.Service1Soap {
        
        public Service1SoapClient() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionResponse UpgradeFormApplication.UpgradeWebService.Service1Soap.GetUpgradeVersion(UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionRequest request) {
            return base.Channel.GetUpgradeVersion(request);
        }
        
        public string GetUpgradeVersion() {
            UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionRequest inValue = new UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionRequest();
            inValue.Body = new UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionRequestBody();
            UpgradeFormApplication.UpgradeWebService.GetUpgradeVersionResponse retVal = ((UpgradeFormApplication.UpgradeWebService.Service1Soap)(this)).GetUpgradeVersion(inValue);
            return retVal.Body.GetUpgradeVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameResponse UpgradeFormApplication.UpgradeWebService.Service1Soap.GetUpgradeFileName(UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameRequest request) {
            return base.Channel.GetUpgradeFileName(request);
        }
        
        public string GetUpgradeFileName() {
            UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameRequest inValue = new UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameRequest();
            inValue.Body = new UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameRequestBody();
            UpgradeFormApplication.UpgradeWebService.GetUpgradeFileNameResponse retVal = ((UpgradeFormApplication.UpgradeWebService.Service1Soap)(this)).GetUpgradeFileName(inValue);
            return retVal.Body.GetUpgradeFileNameResult;
        }
    }
}
