namespace LANBENO.LocalLicenseService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class GetLicenseRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicense", Namespace="http://tempuri.org/", Order=0)]
        public LANBENO.LocalLicenseService.GetLicenseRequestBody Body;
        
        public GetLicenseRequest() {
        }
        
        public GetLicenseRequest(LANBENO.LocalLicenseService.GetLicenseRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetLicenseRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CustName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CustEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PurchaseID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string RefID;
        
        public GetLicenseRequestBody() {
        }
        
        public GetLicenseRequestBody(string CustName, string CustEmail, string PurchaseID, string RefID) {
            this.CustName = CustName;
            this.CustEmail = CustEmail;
            this.PurchaseID = PurchaseID;
            this.RefID = RefID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetLicenseResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicenseResponse", Namespace="http://tempuri.org/", Order=0)]
        public LANBENO.LocalLicenseService.GetLicenseResponseBody Body;
        
        public GetLicenseResponse() {
        }
        
        public GetLicenseResponse(LANBENO.LocalLicenseService.GetLicenseResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetLicenseResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetLicenseResult;
        
        public GetLicenseResponseBody() {
        }
        
        public GetLicenseResponseBody(string GetLicenseResult) {
            this.GetLicenseResult = GetLicenseResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetLicenseExRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicenseEx", Namespace="http://tempuri.org/", Order=0)]
        public LANBENO.LocalLicenseService.GetLicenseExRequestBody Body;
        
        public GetLicenseExRequest() {
        }
        
        public GetLicenseExRequest(LANBENO.LocalLicenseService.GetLicenseExRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetLicenseExRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string CustName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string CustEmail;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string PurchaseID;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string RefID;
        
        public GetLicenseExRequestBody() {
        }
        
        public GetLicenseExRequestBody(string CustName, string CustEmail, string PurchaseID, string RefID) {
            this.CustName = CustName;
            this.CustEmail = CustEmail;
            this.PurchaseID = PurchaseID;
            this.RefID = RefID;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetLicenseExResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLicenseExResponse", Namespace="http://tempuri.org/", Order=0)]
        public LANBENO.LocalLicenseService.GetLicenseExResponseBody Body;
        
        public GetLicenseExResponse() {
        }
        
        public GetLicenseExResponse(LANBENO.LocalLicenseService.GetLicenseExResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public class GetLicenseExResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetLicenseExResult;
        
        public GetLicenseExResponseBody() {
        }
        
        public GetLicenseExResponseBody(string GetLicenseExResult) {
            this.GetLicenseExResult = GetLicenseExResult;
        }
    }
}
