#pragma warning disable 1591

namespace LANBENO.LicSvr {
    using LANBENO.LocalLicenseService;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LicSvr.LicensesSoap")]
    public interface LicensesSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLicense", ReplyAction="*")]
        GetLicenseResponse GetLicense(GetLicenseRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLicenseEx", ReplyAction="*")]
        GetLicenseExResponse GetLicenseEx(GetLicenseExRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckNewVersion", ReplyAction="*")]
        CheckNewVersionResponse CheckNewVersion(CheckNewVersionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CheckNewVersionEx", ReplyAction="*")]
        CheckNewVersionExResponse CheckNewVersionEx(CheckNewVersionExRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class LicensesSoapClient : System.ServiceModel.ClientBase<LANBENO.LicSvr.LicensesSoap>, LicensesSoap {
        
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
        GetLicenseResponse LicSvr.LicensesSoap.GetLicense(GetLicenseRequest request) {
            return base.Channel.GetLicense(request);
        }
        
        public string GetLicense(string CustName, string CustEmail, string PurchaseID, string RefID) {
            GetLicenseRequest inValue = new GetLicenseRequest();
            inValue.Body = new GetLicenseRequestBody();
            inValue.Body.CustName = CustName;
            inValue.Body.CustEmail = CustEmail;
            inValue.Body.PurchaseID = PurchaseID;
            inValue.Body.RefID = RefID;
            GetLicenseResponse retVal = ((LicSvr.LicensesSoap)(this)).GetLicense(inValue);
            return retVal.Body.GetLicenseResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetLicenseExResponse LicSvr.LicensesSoap.GetLicenseEx(GetLicenseExRequest request) {
            return base.Channel.GetLicenseEx(request);
        }
        
        public string GetLicenseEx(string CustName, string CustEmail, string PurchaseID, string RefID) {
            GetLicenseExRequest inValue = new GetLicenseExRequest();
            inValue.Body = new GetLicenseExRequestBody();
            inValue.Body.CustName = CustName;
            inValue.Body.CustEmail = CustEmail;
            inValue.Body.PurchaseID = PurchaseID;
            inValue.Body.RefID = RefID;
            GetLicenseExResponse retVal = ((LicSvr.LicensesSoap)(this)).GetLicenseEx(inValue);
            return retVal.Body.GetLicenseExResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckNewVersionResponse LicSvr.LicensesSoap.CheckNewVersion(CheckNewVersionRequest request) {
            return base.Channel.CheckNewVersion(request);
        }
        
        public bool CheckNewVersion(System.Guid ProductGuid, string EncodedLicense, string CurrentVersion) {
            CheckNewVersionRequest inValue = new CheckNewVersionRequest();
            inValue.Body = new CheckNewVersionRequestBody();
            inValue.Body.ProductGuid = ProductGuid;
            inValue.Body.EncodedLicense = EncodedLicense;
            inValue.Body.CurrentVersion = CurrentVersion;
            CheckNewVersionResponse retVal = ((LicSvr.LicensesSoap)(this)).CheckNewVersion(inValue);
            return retVal.Body.CheckNewVersionResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckNewVersionExResponse LicSvr.LicensesSoap.CheckNewVersionEx(CheckNewVersionExRequest request) {
            return base.Channel.CheckNewVersionEx(request);
        }
        
        public bool CheckNewVersionEx(System.Guid ProductGuid, string EncodedLicense, string RefID, string CurrentVersion) {
            CheckNewVersionExRequest inValue = new CheckNewVersionExRequest();
            inValue.Body = new CheckNewVersionExRequestBody();
            inValue.Body.ProductGuid = ProductGuid;
            inValue.Body.EncodedLicense = EncodedLicense;
            inValue.Body.RefID = RefID;
            inValue.Body.CurrentVersion = CurrentVersion;
            CheckNewVersionExResponse retVal = ((LicSvr.LicensesSoap)(this)).CheckNewVersionEx(inValue);
            return retVal.Body.CheckNewVersionExResult;
        }
    }
}

#pragma warning restore 1591
