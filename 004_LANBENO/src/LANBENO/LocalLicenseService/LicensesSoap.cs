#pragma warning disable 1591

namespace LANBENO.LocalLicenseService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="LocalLicenseService.LicensesSoap")]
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
}

#pragma warning restore 1591
