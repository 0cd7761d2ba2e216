namespace GalreTia.Gateway.Client.LoginRef {
    
    
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationProblemType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum AuthenticationProblemType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCredentials = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestrictedAccess = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerOffline = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExistingSession = 3,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Category", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Category : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImportAction,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExportAction,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModelInformation,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseIsChanging,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseChange,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseRestore,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="ElementKey", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum ElementKey : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageID,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserID,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransferID,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PluginID,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoStart,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaterialID,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SectionID,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseStatus,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SourcePath,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="GalreTia.Gateway", ConfigurationName="LoginRef.ILoginService", CallbackContract=typeof(LoginRef.ILoginServiceCallback))]
    public interface ILoginService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetAllUserNames", ReplyAction="GalreTia.Gateway/ILoginService/GetAllUserNamesResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/GetAllUserNamesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/GetAllUserNamesAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/GetAllUserNamesRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<string> GetAllUserNames();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetAllUserNames", ReplyAction="GalreTia.Gateway/ILoginService/GetAllUserNamesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAllUserNamesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/PasswordNeeded", ReplyAction="GalreTia.Gateway/ILoginService/PasswordNeededResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/PasswordNeededAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/PasswordNeededDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/PasswordNeededRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        bool PasswordNeeded(string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/PasswordNeeded", ReplyAction="GalreTia.Gateway/ILoginService/PasswordNeededResponse")]
        System.Threading.Tasks.Task<bool> PasswordNeededAsync(string username);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/AutoLoginPossible", ReplyAction="GalreTia.Gateway/ILoginService/AutoLoginPossibleResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/AutoLoginPossibleAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/AutoLoginPossibleDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/AutoLoginPossibleRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        bool AutoLoginPossible();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/AutoLoginPossible", ReplyAction="GalreTia.Gateway/ILoginService/AutoLoginPossibleResponse")]
        System.Threading.Tasks.Task<bool> AutoLoginPossibleAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/Register", ReplyAction="GalreTia.Gateway/ILoginService/RegisterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/RegisterRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/RegisterDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/RegisterAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        GalreTia.Gateway.Client.LoginRef.ConnectionStatus Register();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/Register", ReplyAction="GalreTia.Gateway/ILoginService/RegisterResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.Client.LoginRef.ConnectionStatus> RegisterAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/Unregister", ReplyAction="GalreTia.Gateway/ILoginService/UnregisterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/UnregisterDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/UnregisterRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/UnregisterAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void Unregister();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/Unregister", ReplyAction="GalreTia.Gateway/ILoginService/UnregisterResponse")]
        System.Threading.Tasks.Task UnregisterAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/RequestLogin", ReplyAction="GalreTia.Gateway/ILoginService/RequestLoginResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/RequestLoginRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/RequestLoginAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/RequestLoginDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        GalreTia.Gateway.Client.LoginRef.ConnectionStatus RequestLogin(string username, string securepassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/RequestLogin", ReplyAction="GalreTia.Gateway/ILoginService/RequestLoginResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.Client.LoginRef.ConnectionStatus> RequestLoginAsync(string username, string securepassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/RequestLogout", ReplyAction="GalreTia.Gateway/ILoginService/RequestLogoutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/RequestLogoutAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/RequestLogoutDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/RequestLogoutRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        GalreTia.Gateway.Client.LoginRef.ConnectionStatus RequestLogout();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/RequestLogout", ReplyAction="GalreTia.Gateway/ILoginService/RequestLogoutResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.Client.LoginRef.ConnectionStatus> RequestLogoutAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/RefreshPendingDownloads", ReplyAction="GalreTia.Gateway/ILoginService/RefreshPendingDownloadsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/RefreshPendingDownloadsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/RefreshPendingDownloadsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/RefreshPendingDownloadsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void RefreshPendingDownloads();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/RefreshPendingDownloads", ReplyAction="GalreTia.Gateway/ILoginService/RefreshPendingDownloadsResponse")]
        System.Threading.Tasks.Task RefreshPendingDownloadsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/Heartbeat", ReplyAction="GalreTia.Gateway/ILoginService/HeartbeatResponse")]
        void Heartbeat();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/Heartbeat", ReplyAction="GalreTia.Gateway/ILoginService/HeartbeatResponse")]
        System.Threading.Tasks.Task HeartbeatAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/UpdateDescription", ReplyAction="GalreTia.Gateway/ILoginService/UpdateDescriptionResponse")]
        void UpdateDescription(string newdescription);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/UpdateDescription", ReplyAction="GalreTia.Gateway/ILoginService/UpdateDescriptionResponse")]
        System.Threading.Tasks.Task UpdateDescriptionAsync(string newdescription);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetConnectionStatus", ReplyAction="GalreTia.Gateway/ILoginService/GetConnectionStatusResponse")]
        GalreTia.Gateway.Client.LoginRef.ConnectionStatus GetConnectionStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetConnectionStatus", ReplyAction="GalreTia.Gateway/ILoginService/GetConnectionStatusResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.Client.LoginRef.ConnectionStatus> GetConnectionStatusAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetAllClients", ReplyAction="GalreTia.Gateway/ILoginService/GetAllClientsResponse")]
        System.Collections.Generic.List<GalreTia.Gateway.Client.LoginRef.Client> GetAllClients();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetAllClients", ReplyAction="GalreTia.Gateway/ILoginService/GetAllClientsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.Client.LoginRef.Client>> GetAllClientsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/LaunchClient", ReplyAction="GalreTia.Gateway/ILoginService/LaunchClientResponse")]
        void LaunchClient(GalreTia.Gateway.Client.LoginRef.Platform s);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/LaunchClient", ReplyAction="GalreTia.Gateway/ILoginService/LaunchClientResponse")]
        System.Threading.Tasks.Task LaunchClientAsync(GalreTia.Gateway.Client.LoginRef.Platform s);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetGatewayServerSettings", ReplyAction="GalreTia.Gateway/ILoginService/GetGatewayServerSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/GetGatewayServerSettingsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/GetGatewayServerSettingsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/GetGatewayServerSettingsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        GalreTia.Gateway.Client.LoginRef.GatewayServerSettings GetGatewayServerSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetGatewayServerSettings", ReplyAction="GalreTia.Gateway/ILoginService/GetGatewayServerSettingsResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.Client.LoginRef.GatewayServerSettings> GetGatewayServerSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/SetGatewayServerSettings", ReplyAction="GalreTia.Gateway/ILoginService/SetGatewayServerSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/SetGatewayServerSettingsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/SetGatewayServerSettingsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/SetGatewayServerSettingsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SetGatewayServerSettings(GalreTia.Gateway.Client.LoginRef.GatewayServerSettings sett);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/SetGatewayServerSettings", ReplyAction="GalreTia.Gateway/ILoginService/SetGatewayServerSettingsResponse")]
        System.Threading.Tasks.Task SetGatewayServerSettingsAsync(GalreTia.Gateway.Client.LoginRef.GatewayServerSettings sett);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetLicenseSettings", ReplyAction="GalreTia.Gateway/ILoginService/GetLicenseSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/GetLicenseSettingsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/GetLicenseSettingsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/GetLicenseSettingsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        GalreTia.Gateway.Client.LoginRef.LicenseSettings GetLicenseSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetLicenseSettings", ReplyAction="GalreTia.Gateway/ILoginService/GetLicenseSettingsResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.Client.LoginRef.LicenseSettings> GetLicenseSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/SetLicenseSettings", ReplyAction="GalreTia.Gateway/ILoginService/SetLicenseSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/SetLicenseSettingsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/SetLicenseSettingsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/SetLicenseSettingsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SetLicenseSettings(GalreTia.Gateway.Client.LoginRef.LicenseSettings sett);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/SetLicenseSettings", ReplyAction="GalreTia.Gateway/ILoginService/SetLicenseSettingsResponse")]
        System.Threading.Tasks.Task SetLicenseSettingsAsync(GalreTia.Gateway.Client.LoginRef.LicenseSettings sett);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetGatewaySQLInstanceName", ReplyAction="GalreTia.Gateway/ILoginService/GetGatewaySQLInstanceNameResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/GetGatewaySQLInstanceNameAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/GetGatewaySQLInstanceNameRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/GetGatewaySQLInstanceNameDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        string GetGatewaySQLInstanceName();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/GetGatewaySQLInstanceName", ReplyAction="GalreTia.Gateway/ILoginService/GetGatewaySQLInstanceNameResponse")]
        System.Threading.Tasks.Task<string> GetGatewaySQLInstanceNameAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/IsGatewaySQLInstanceRunning", ReplyAction="GalreTia.Gateway/ILoginService/IsGatewaySQLInstanceRunningResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/IsGatewaySQLInstanceRunningAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/IsGatewaySQLInstanceRunningRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/IsGatewaySQLInstanceRunningDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        bool IsGatewaySQLInstanceRunning();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/IsGatewaySQLInstanceRunning", ReplyAction="GalreTia.Gateway/ILoginService/IsGatewaySQLInstanceRunningResponse")]
        System.Threading.Tasks.Task<bool> IsGatewaySQLInstanceRunningAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/RefreshDB", ReplyAction="GalreTia.Gateway/ILoginService/RefreshDBResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.DataSourceFault), Action="GalreTia.Gateway/ILoginService/RefreshDBDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.RequestFault), Action="GalreTia.Gateway/ILoginService/RefreshDBRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.LoginRef.AuthenticationFault), Action="GalreTia.Gateway/ILoginService/RefreshDBAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void RefreshDB();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/ILoginService/RefreshDB", ReplyAction="GalreTia.Gateway/ILoginService/RefreshDBResponse")]
        System.Threading.Tasks.Task RefreshDBAsync();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface ILoginServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="GalreTia.Gateway/ILoginService/ReceiveMessage")]
        void ReceiveMessage(GalreTia.Gateway.Client.LoginRef.Message msg);
    }

    [System.Runtime.Serialization.DataContractAttribute(Name="MemberRole", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MemberRole : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Administrator,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contributor,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Subscriber,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageHeader", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum MessageHeader : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyDatabaseIsChanging,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyDatabaseChanged,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyDatabaseStatusChanged,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyUserChanged,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExchangeRequest,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientsChanged,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActiveDownloadsChanged,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PendingDownloadsChanged,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GatewaySettingsChanged,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionStatusChanged,
    }
    
    [System.Runtime.Serialization.DataContractAttribute(Name="Platform", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    public enum Platform : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Agent,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Diamonds,

        [System.Runtime.Serialization.EnumMemberAttribute()]
        PowerConnect,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SectionUtility,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GatewayServer,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemotePlugin,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gateway,
    }
}
