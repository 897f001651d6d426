namespace LANBENO.LocalLicenseService {
    using System.Diagnostics;
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    public class CheckNewVersionRequest {
        
        [MessageBodyMember(Name="CheckNewVersion", Namespace="http://tempuri.org/", Order=0)]
        public LANBENO.LocalLicenseService.CheckNewVersionRequestBody Body;
        
        public CheckNewVersionRequest() {
        }
        
        public CheckNewVersionRequest(LANBENO.LocalLicenseService.CheckNewVersionRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DebuggerStepThroughAttribute()]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CheckNewVersionRequestBody {
        
        [DataMemberAttribute(Order=0)]
        public System.Guid ProductGuid;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string EncodedLicense;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string CurrentVersion;
        
        public CheckNewVersionRequestBody() {
        }
        
        public CheckNewVersionRequestBody(System.Guid ProductGuid, string EncodedLicense, string CurrentVersion) {
            this.ProductGuid = ProductGuid;
            this.EncodedLicense = EncodedLicense;
            this.CurrentVersion = CurrentVersion;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    [DebuggerStepThroughAttribute()]
    public class CheckNewVersionResponse {
        
        [MessageBodyMember(Name="CheckNewVersionResponse", Namespace="http://tempuri.org/", Order=0)]
        public LANBENO.LocalLicenseService.CheckNewVersionResponseBody Body;
        
        public CheckNewVersionResponse() {
        }
        
        public CheckNewVersionResponse(LANBENO.LocalLicenseService.CheckNewVersionResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CheckNewVersionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool CheckNewVersionResult;
        
        public CheckNewVersionResponseBody() {
        }
        
        public CheckNewVersionResponseBody(bool CheckNewVersionResult) {
            this.CheckNewVersionResult = CheckNewVersionResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(WrapperName="CheckNewVersionEx", WrapperNamespace="http://tempuri.org/", IsWrapped=false)]
    public partial class CheckNewVersionExRequest {
        
        [MessageBodyMember(Name="CheckNewVersionEx", Namespace="http://tempuri.org/", Order=0)]
        [XmlElementAttribute()]
        public LANBENO.LocalLicenseService.CheckNewVersionExRequestBody Body;
        
        public CheckNewVersionExRequest() {
        }
        
        public CheckNewVersionExRequest(LANBENO.LocalLicenseService.CheckNewVersionExRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CheckNewVersionExRequestBody {
        
        [DataMemberAttribute(Order=0)]
        public System.Guid ProductGuid;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string EncodedLicense;
        
        [DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string RefID;

        [DataMemberAttribute(EmitDefaultValue = false, Order = 3)]
        public string CurrentVersion;

        public CheckNewVersionExRequestBody() {
        }
        
        public CheckNewVersionExRequestBody(System.Guid ProductGuid, string EncodedLicense, string RefID, string CurrentVersion) {
            this.ProductGuid = ProductGuid;
            this.EncodedLicense = EncodedLicense;
            this.RefID = RefID;
            this.CurrentVersion = CurrentVersion;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    public class CheckNewVersionExResponse {
        
        [MessageBodyMember(Name="CheckNewVersionExResponse", Namespace="http://tempuri.org/", Order=0)]
        public LANBENO.LocalLicenseService.CheckNewVersionExResponseBody Body;
        
        public CheckNewVersionExResponse() {
        }
        
        public CheckNewVersionExResponse(LANBENO.LocalLicenseService.CheckNewVersionExResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [DataContractAttribute(Namespace="http://tempuri.org/")]
    public class CheckNewVersionExResponseBody {
        
        [DataMemberAttribute(Order=0)]
        public bool CheckNewVersionExResult;
        
        public CheckNewVersionExResponseBody() {
        }
        
        public CheckNewVersionExResponseBody(bool CheckNewVersionExResult) {
            this.CheckNewVersionExResult = CheckNewVersionExResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThroughAttribute()]
    public class LicensesSoapClient : System.ServiceModel.ClientBase<LicensesSoap>, LicensesSoap {
        public LicensesSoapClient() {
        }
        
        public LicensesSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public LicensesSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicensesSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public LicensesSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicenseResponse LicensesSoap.GetLicense(GetLicenseRequest request) {
            return base.Channel.GetLicense(request);
        }
        
        public string GetLicense(string CustName, string CustEmail, string PurchaseID, string RefID) {
            GetLicenseRequest inValue = new GetLicenseRequest();
            inValue.Body = new LANBENO.LocalLicenseService.GetLicenseRequestBody();
            inValue.Body.CustName = CustName;
            inValue.Body.CustEmail = CustEmail;
            inValue.Body.PurchaseID = PurchaseID;
            inValue.Body.RefID = RefID;
            GetLicenseResponse retVal = ((LicensesSoap)(this)).GetLicense(inValue);
            return retVal.Body.GetLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicenseExResponse LicensesSoap.GetLicenseEx(GetLicenseExRequest request) {
            return base.Channel.GetLicenseEx(request);
        }
        
        public string GetLicenseEx(string CustName, string CustEmail, string PurchaseID, string RefID) {
            GetLicenseExRequest inValue = new GetLicenseExRequest();
            inValue.Body = new LANBENO.LocalLicenseService.GetLicenseExRequestBody();
            inValue.Body.CustName = CustName;
            inValue.Body.CustEmail = CustEmail;
            inValue.Body.PurchaseID = PurchaseID;
            inValue.Body.RefID = RefID;
            GetLicenseExResponse retVal = ((LicensesSoap)(this)).GetLicenseEx(inValue);
            return retVal.Body.GetLicenseExResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckNewVersionResponse LicensesSoap.CheckNewVersion(CheckNewVersionRequest request) {
            return base.Channel.CheckNewVersion(request);
        }
        
        public bool CheckNewVersion(System.Guid ProductGuid, string EncodedLicense, string CurrentVersion) {
            CheckNewVersionRequest inValue = new CheckNewVersionRequest();
            inValue.Body = new LANBENO.LocalLicenseService.CheckNewVersionRequestBody();
            inValue.Body.ProductGuid = ProductGuid;
            inValue.Body.EncodedLicense = EncodedLicense;
            inValue.Body.CurrentVersion = CurrentVersion;
            CheckNewVersionResponse retVal = ((LicensesSoap)(this)).CheckNewVersion(inValue);
            return retVal.Body.CheckNewVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckNewVersionExResponse LicensesSoap.CheckNewVersionEx(CheckNewVersionExRequest request) {
            return base.Channel.CheckNewVersionEx(request);
        }
        
        public bool CheckNewVersionEx(System.Guid ProductGuid, string EncodedLicense, string RefID, string CurrentVersion) {
            CheckNewVersionExRequest inValue = new CheckNewVersionExRequest();
            inValue.Body = new LANBENO.LocalLicenseService.CheckNewVersionExRequestBody();
            inValue.Body.ProductGuid = ProductGuid;
            inValue.Body.EncodedLicense = EncodedLicense;
            inValue.Body.RefID = RefID;
            inValue.Body.CurrentVersion = CurrentVersion;
            CheckNewVersionExResponse retVal = ((LicensesSoap)(this)).CheckNewVersionEx(inValue);
            return retVal.Body.CheckNewVersionExResult;
        }
    }
}
