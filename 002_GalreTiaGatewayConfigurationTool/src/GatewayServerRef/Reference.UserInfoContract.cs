namespace GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="GatewayServerRef.IUserInfoService")]
    public interface IUserInfoService {
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetAllUserNames", ReplyAction="http://tempuri.org/IUserInfoService/GetAllUserNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="http://tempuri.org/IUserInfoService/GetAllUserNamesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<string> GetAllUserNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetAllUserNames", ReplyAction="http://tempuri.org/IUserInfoService/GetAllUserNamesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAllUserNamesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetAllAdministrators", ReplyAction="http://tempuri.org/IUserInfoService/GetAllAdministratorsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="http://tempuri.org/IUserInfoService/GetAllAdministratorsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<string> GetAllAdministrators();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetAllAdministrators", ReplyAction="http://tempuri.org/IUserInfoService/GetAllAdministratorsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAllAdministratorsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetSalt", ReplyAction="http://tempuri.org/IUserInfoService/GetSaltResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="http://tempuri.org/IUserInfoService/GetSaltDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        byte[] GetSalt(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetSalt", ReplyAction="http://tempuri.org/IUserInfoService/GetSaltResponse")]
        System.Threading.Tasks.Task<byte[]> GetSaltAsync(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetFixedSalt", ReplyAction="http://tempuri.org/IUserInfoService/GetFixedSaltResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="http://tempuri.org/IUserInfoService/GetFixedSaltDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        byte[] GetFixedSalt();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetFixedSalt", ReplyAction="http://tempuri.org/IUserInfoService/GetFixedSaltResponse")]
        System.Threading.Tasks.Task<byte[]> GetFixedSaltAsync();

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetMailAddress", ReplyAction="http://tempuri.org/IUserInfoService/GetMailAddressResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="http://tempuri.org/IUserInfoService/GetMailAddressDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        string GetMailAddress(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/GetMailAddress", ReplyAction="http://tempuri.org/IUserInfoService/GetMailAddressResponse")]
        System.Threading.Tasks.Task<string> GetMailAddressAsync(string name);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/ResetUserPassword", ReplyAction="http://tempuri.org/IUserInfoService/ResetUserPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="http://tempuri.org/IUserInfoService/ResetUserPasswordDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="http://tempuri.org/IUserInfoService/ResetUserPasswordRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="http://tempuri.org/IUserInfoService/ResetUserPasswordAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void ResetUserPassword(string user);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/ResetUserPassword", ReplyAction="http://tempuri.org/IUserInfoService/ResetUserPasswordResponse")]
        System.Threading.Tasks.Task ResetUserPasswordAsync(string user);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/PasswordNeeded", ReplyAction="http://tempuri.org/IUserInfoService/PasswordNeededResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="http://tempuri.org/IUserInfoService/PasswordNeededDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        bool PasswordNeeded(string name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/PasswordNeeded", ReplyAction="http://tempuri.org/IUserInfoService/PasswordNeededResponse")]
        System.Threading.Tasks.Task<bool> PasswordNeededAsync(string name);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/AutoLoginPossible", ReplyAction="http://tempuri.org/IUserInfoService/AutoLoginPossibleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="http://tempuri.org/IUserInfoService/AutoLoginPossibleDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        bool AutoLoginPossible();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUserInfoService/AutoLoginPossible", ReplyAction="http://tempuri.org/IUserInfoService/AutoLoginPossibleResponse")]
        System.Threading.Tasks.Task<bool> AutoLoginPossibleAsync();
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestErrorType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public enum RequestErrorType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutOfRange = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Argument = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoLicense = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaxNumberOfUsersReached = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuplicatedUserName = 5,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="TeamMemberRole", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public enum TeamMemberRole : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Administrator = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contributor = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Subscriber = 2,
    }
}
