#pragma warning disable 1591

namespace GalreTia.Gateway.Client.XRef {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationProblemType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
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
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Category", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public enum Category : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ImportAction = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExportAction = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ModelInformation = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseIsChanging = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseChange = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseRestore = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 6,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="ElementKey", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public enum ElementKey : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PackageID = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        UserID = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        TransferID = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PluginID = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AutoStart = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaterialID = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SectionID = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DatabaseStatus = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SourcePath = 9,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="GalreTia.Gateway", ConfigurationName="XRef.IExchangeService")]
    public interface IExchangeService {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/IExchangeService/Upload", ReplyAction="GalreTia.Gateway/IExchangeService/UploadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.AuthenticationFault), Action="GalreTia.Gateway/IExchangeService/UploadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.DataSourceFault), Action="GalreTia.Gateway/IExchangeService/UploadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.RequestFault), Action="GalreTia.Gateway/IExchangeService/UploadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void Upload(GalreTia.Gateway.Client.XRef.Message msg, byte[] file);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/IExchangeService/Upload", ReplyAction="GalreTia.Gateway/IExchangeService/UploadResponse")]
        System.Threading.Tasks.Task UploadAsync(GalreTia.Gateway.Client.XRef.Message msg, byte[] file);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/IExchangeService/Download", ReplyAction="GalreTia.Gateway/IExchangeService/DownloadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.AuthenticationFault), Action="GalreTia.Gateway/IExchangeService/DownloadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.DataSourceFault), Action="GalreTia.Gateway/IExchangeService/DownloadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.RequestFault), Action="GalreTia.Gateway/IExchangeService/DownloadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        byte[] Download(System.Guid packageID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/IExchangeService/Download", ReplyAction="GalreTia.Gateway/IExchangeService/DownloadResponse")]
        System.Threading.Tasks.Task<byte[]> DownloadAsync(System.Guid packageID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/IExchangeService/Claim", ReplyAction="GalreTia.Gateway/IExchangeService/ClaimResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.AuthenticationFault), Action="GalreTia.Gateway/IExchangeService/ClaimAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.DataSourceFault), Action="GalreTia.Gateway/IExchangeService/ClaimDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.RequestFault), Action="GalreTia.Gateway/IExchangeService/ClaimRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void Claim(System.Guid transferid);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/IExchangeService/Claim", ReplyAction="GalreTia.Gateway/IExchangeService/ClaimResponse")]
        System.Threading.Tasks.Task ClaimAsync(System.Guid transferid);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/IExchangeService/Remove", ReplyAction="GalreTia.Gateway/IExchangeService/RemoveResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.RequestFault), Action="GalreTia.Gateway/IExchangeService/RemoveRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.AuthenticationFault), Action="GalreTia.Gateway/IExchangeService/RemoveAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.Client.XRef.DataSourceFault), Action="GalreTia.Gateway/IExchangeService/RemoveDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void Remove(System.Guid packageID);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway/IExchangeService/Remove", ReplyAction="GalreTia.Gateway/IExchangeService/RemoveResponse")]
        System.Threading.Tasks.Task RemoveAsync(System.Guid packageID);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="MessageHeader", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public enum MessageHeader : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyDatabaseIsChanging = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyDatabaseChanged = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyDatabaseStatusChanged = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NotifyUserChanged = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExchangeRequest = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ClientsChanged = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ActiveDownloadsChanged = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PendingDownloadsChanged = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GatewaySettingsChanged = 8,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ConnectionStatusChanged = 9,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="Platform", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public enum Platform : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Agent = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Diamonds = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        PowerConnect = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SectionUtility = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        GatewayServer = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RemotePlugin = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Unknown = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        All = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Gateway = 8,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestErrorType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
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
}

#pragma warning restore 1591
