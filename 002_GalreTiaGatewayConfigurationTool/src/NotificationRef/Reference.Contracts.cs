namespace GalreTia.Gateway.ConfigurationTool.Model.NotificationRef {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationProblemType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public enum AuthenticationProblemType : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCredentials = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestrictedAccess = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExistingSession = 2,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="GalreTia.Gateway.Server", ConfigurationName="NotificationRef.INotificationService", CallbackContract=typeof(GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.INotificationServiceCallback))]
    public interface INotificationService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/INotificationService/Register", ReplyAction="GalreTia.Gateway.Server/INotificationService/RegisterResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.AuthenticationFault), Action="GalreTia.Gateway.Server/INotificationService/RegisterAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DataSourceFault), Action="GalreTia.Gateway.Server/INotificationService/RegisterDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.User Register(string user, string password, string fixedsaltpw, string computername, System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.ServiceRegistrationOption> sr);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/INotificationService/Register", ReplyAction="GalreTia.Gateway.Server/INotificationService/RegisterResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.User> RegisterAsync(string user, string password, string fixedsaltpw, string computername, System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.ServiceRegistrationOption> sr);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/INotificationService/Unregister", ReplyAction="GalreTia.Gateway.Server/INotificationService/UnregisterResponse")]
        void Unregister();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/INotificationService/Unregister", ReplyAction="GalreTia.Gateway.Server/INotificationService/UnregisterResponse")]
        System.Threading.Tasks.Task UnregisterAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/INotificationService/Heartbeat", ReplyAction="GalreTia.Gateway.Server/INotificationService/HeartbeatResponse")]
        bool Heartbeat();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/INotificationService/Heartbeat", ReplyAction="GalreTia.Gateway.Server/INotificationService/HeartbeatResponse")]
        System.Threading.Tasks.Task<bool> HeartbeatAsync();
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface INotificationServiceCallback {
        
        [System.ServiceModel.OperationContractAttribute(IsOneWay=true, Action="GalreTia.Gateway.Server/INotificationService/Notify")]
        void Notify(GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.Message msg);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageHeader", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public enum MessageHeader : int {
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UsersChanged = 0,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TeamsChanged = 1,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseRestore = 2,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SettingsChanged = 3,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseChange = 4,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PendingDownload = 5,
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 6,
    }
}
