namespace GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="GalreTia.Gateway.Server", ConfigurationName="GatewayServerRef.IExchangeFileService")]
    public interface IExchangeFileService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeFileService/UploadFile", ReplyAction="GalreTia.Gateway.Server/IExchangeFileService/UploadFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeFileService/UploadFileAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeFileService/UploadFileDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeFileService/UploadFileRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileDownloadRequest UploadFile(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileStream request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeFileService/UploadFile", ReplyAction="GalreTia.Gateway.Server/IExchangeFileService/UploadFileResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileDownloadRequest> UploadFileAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileStream request);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeFileService/DownloadFile", ReplyAction="GalreTia.Gateway.Server/IExchangeFileService/DownloadFileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeFileService/DownloadFileRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeFileService/DownloadFileDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeFileService/DownloadFileAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileStream DownloadFile(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileDownloadRequest request);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeFileService/DownloadFile", ReplyAction="GalreTia.Gateway.Server/IExchangeFileService/DownloadFileResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileStream> DownloadFileAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileDownloadRequest request);
    }

#if GATEWAY_EXCHANGE_REFERENCE // the exchange contract: its data contracts UploadRequest, DownloadRequest, User and Team are absent (see README)
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="GalreTia.Gateway.Server", ConfigurationName="GatewayServerRef.IExchangeService")]
    public interface IExchangeService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/ClaimLicense", ReplyAction="GalreTia.Gateway.Server/IExchangeService/ClaimLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/ClaimLicenseRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        bool ClaimLicense(System.Guid clientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/ClaimLicense", ReplyAction="GalreTia.Gateway.Server/IExchangeService/ClaimLicenseResponse")]
        System.Threading.Tasks.Task<bool> ClaimLicenseAsync(System.Guid clientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/ReleaseLicense", ReplyAction="GalreTia.Gateway.Server/IExchangeService/ReleaseLicenseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/ReleaseLicenseRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void ReleaseLicense(System.Guid clientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/ReleaseLicense", ReplyAction="GalreTia.Gateway.Server/IExchangeService/ReleaseLicenseResponse")]
        System.Threading.Tasks.Task ReleaseLicenseAsync(System.Guid clientID);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/DownloadAllUsers", ReplyAction="GalreTia.Gateway.Server/IExchangeService/DownloadAllUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/DownloadAllUsersDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/DownloadAllUsersAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.User> DownloadAllUsers(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/DownloadAllUsers", ReplyAction="GalreTia.Gateway.Server/IExchangeService/DownloadAllUsersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.User>> DownloadAllUsersAsync(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/DownloadAllTeams", ReplyAction="GalreTia.Gateway.Server/IExchangeService/DownloadAllTeamsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/DownloadAllTeamsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/DownloadAllTeamsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Team> DownloadAllTeams(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/DownloadAllTeams", ReplyAction="GalreTia.Gateway.Server/IExchangeService/DownloadAllTeamsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Team>> DownloadAllTeamsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/InitializeUpload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/InitializeUploadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/InitializeUploadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/InitializeUploadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/InitializeUploadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Guid InitializeUpload(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UploadRequest request, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/InitializeUpload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/InitializeUploadResponse")]
        System.Threading.Tasks.Task<System.Guid> InitializeUploadAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UploadRequest request, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUpload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UploadRequest GetActiveUpload(System.Guid transferid, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUpload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UploadRequest> GetActiveUploadAsync(System.Guid transferid, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUploads", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UploadRequest> GetActiveUploads(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetActiveUploads", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetActiveUploadsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UploadRequest>> GetActiveUploadsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/RemoveUpload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/RemoveUploadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/RemoveUploadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/RemoveUploadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/RemoveUploadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void RemoveUpload(System.Guid transferid, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/RemoveUpload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/RemoveUploadResponse")]
        System.Threading.Tasks.Task RemoveUploadAsync(System.Guid transferid, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DownloadRequest GetPendingDownload(System.Guid transferid, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DownloadRequest> GetPendingDownloadAsync(System.Guid transferid, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloads", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DownloadRequest> GetPendingDownloads(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloads", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetPendingDownloadsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DownloadRequest>> GetPendingDownloadsAsync(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/ClaimDownload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/ClaimDownloadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/ClaimDownloadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/ClaimDownloadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/ClaimDownloadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void ClaimDownload(System.Guid transferid, string destinationdirectory, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/ClaimDownload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/ClaimDownloadResponse")]
        System.Threading.Tasks.Task ClaimDownloadAsync(System.Guid transferid, string destinationdirectory, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DownloadRequest GetActiveDownload(System.Guid transferid, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DownloadRequest> GetActiveDownloadAsync(System.Guid transferid, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloads", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DownloadRequest> GetActiveDownloads(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloads", ReplyAction="GalreTia.Gateway.Server/IExchangeService/GetActiveDownloadsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DownloadRequest>> GetActiveDownloadsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/RemoveDownload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/RemoveDownloadResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IExchangeService/RemoveDownloadDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IExchangeService/RemoveDownloadAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IExchangeService/RemoveDownloadRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void RemoveDownload(System.Guid transferid, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IExchangeService/RemoveDownload", ReplyAction="GalreTia.Gateway.Server/IExchangeService/RemoveDownloadResponse")]
        System.Threading.Tasks.Task RemoveDownloadAsync(System.Guid transferid, string user, string password, string fixedsaltpw);
    }
#endif
}
