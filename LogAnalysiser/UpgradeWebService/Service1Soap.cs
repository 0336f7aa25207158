namespace LogAnalysiser.UpgradeWebService {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using UpgradeFormApplication.UpgradeWebService;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [ServiceContractAttribute(ConfigurationName="UpgradeWebService.Service1Soap")]
    public interface Service1Soap {
        
        [OperationContractAttribute(Action="http://tempuri.org/GetUpgradeVersion", ReplyAction="*")]
        GetUpgradeVersionResponse GetUpgradeVersion(GetUpgradeVersionRequest request);
        
        [OperationContractAttribute(Action="http://tempuri.org/GetUpgradeFileName", ReplyAction="*")]
        GetUpgradeFileNameResponse GetUpgradeFileName(GetUpgradeFileNameRequest request);
    }
}
