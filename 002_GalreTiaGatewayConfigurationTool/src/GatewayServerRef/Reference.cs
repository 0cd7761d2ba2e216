namespace GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef {
#if GATEWAY_EXCHANGE_REFERENCE // the exchange proxy: its data contracts UploadRequest, DownloadRequest, User and Team are absent (see README)


    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ExchangeServiceClient : System.ServiceModel.ClientBase<IExchangeService>, GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeService {
        
        public ExchangeServiceClient() {
        }
        
        public ExchangeServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ExchangeServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ExchangeServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ExchangeServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool ClaimLicense(System.Guid clientID) {
            return base.Channel.ClaimLicense(clientID);
        }
        
        public System.Threading.Tasks.Task<bool> ClaimLicenseAsync(System.Guid clientID) {
            return base.Channel.ClaimLicenseAsync(clientID);
        }
        
        public void ReleaseLicense(System.Guid clientID) {
            base.Channel.ReleaseLicense(clientID);
        }
        
        public System.Threading.Tasks.Task ReleaseLicenseAsync(System.Guid clientID) {
            return base.Channel.ReleaseLicenseAsync(clientID);
        }
        
        public System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.User> DownloadAllUsers(string user, string password, string fixedsaltpw) {
            return base.Channel.DownloadAllUsers(user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.User>> DownloadAllUsersAsync(string user, string password, string fixedsaltpw) {
            return base.Channel.DownloadAllUsersAsync(user, password, fixedsaltpw);
        }
        
        public System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.Team> DownloadAllTeams(string user, string password, string fixedsaltpw) {
            return base.Channel.DownloadAllTeams(user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.Team>> DownloadAllTeamsAsync(string user, string password, string fixedsaltpw) {
            return base.Channel.DownloadAllTeamsAsync(user, password, fixedsaltpw);
        }
        
        public System.Guid InitializeUpload(GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.UploadRequest request, string user, string password, string fixedsaltpw) {
            return base.Channel.InitializeUpload(request, user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<System.Guid> InitializeUploadAsync(GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.UploadRequest request, string user, string password, string fixedsaltpw) {
            return base.Channel.InitializeUploadAsync(request, user, password, fixedsaltpw);
        }
        
        public GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.UploadRequest GetActiveUpload(System.Guid transferid, string user, string password, string fixedsaltpw) {
            return base.Channel.GetActiveUpload(transferid, user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.UploadRequest> GetActiveUploadAsync(System.Guid transferid, string user, string password, string fixedsaltpw) {
            return base.Channel.GetActiveUploadAsync(transferid, user, password, fixedsaltpw);
        }
        
        public System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.UploadRequest> GetActiveUploads(string user, string password, string fixedsaltpw) {
            return base.Channel.GetActiveUploads(user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.UploadRequest>> GetActiveUploadsAsync(string user, string password, string fixedsaltpw) {
            return base.Channel.GetActiveUploadsAsync(user, password, fixedsaltpw);
        }
        
        public void RemoveUpload(System.Guid transferid, string user, string password, string fixedsaltpw) {
            base.Channel.RemoveUpload(transferid, user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task RemoveUploadAsync(System.Guid transferid, string user, string password, string fixedsaltpw) {
            return base.Channel.RemoveUploadAsync(transferid, user, password, fixedsaltpw);
        }
        
        public GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DownloadRequest GetPendingDownload(System.Guid transferid, string user, string password, string fixedsaltpw) {
            return base.Channel.GetPendingDownload(transferid, user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DownloadRequest> GetPendingDownloadAsync(System.Guid transferid, string user, string password, string fixedsaltpw) {
            return base.Channel.GetPendingDownloadAsync(transferid, user, password, fixedsaltpw);
        }
        
        public System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DownloadRequest> GetPendingDownloads(string user, string password, string fixedsaltpw) {
            return base.Channel.GetPendingDownloads(user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DownloadRequest>> GetPendingDownloadsAsync(string user, string password, string fixedsaltpw) {
            return base.Channel.GetPendingDownloadsAsync(user, password, fixedsaltpw);
        }
        
        public void ClaimDownload(System.Guid transferid, string destinationdirectory, string user, string password, string fixedsaltpw) {
            base.Channel.ClaimDownload(transferid, destinationdirectory, user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task ClaimDownloadAsync(System.Guid transferid, string destinationdirectory, string user, string password, string fixedsaltpw) {
            return base.Channel.ClaimDownloadAsync(transferid, destinationdirectory, user, password, fixedsaltpw);
        }
        
        public GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DownloadRequest GetActiveDownload(System.Guid transferid, string user, string password, string fixedsaltpw) {
            return base.Channel.GetActiveDownload(transferid, user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DownloadRequest> GetActiveDownloadAsync(System.Guid transferid, string user, string password, string fixedsaltpw) {
            return base.Channel.GetActiveDownloadAsync(transferid, user, password, fixedsaltpw);
        }
        
        public System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DownloadRequest> GetActiveDownloads(string user, string password, string fixedsaltpw) {
            return base.Channel.GetActiveDownloads(user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.NotificationRef.DownloadRequest>> GetActiveDownloadsAsync(string user, string password, string fixedsaltpw) {
            return base.Channel.GetActiveDownloadsAsync(user, password, fixedsaltpw);
        }
        
        public void RemoveDownload(System.Guid transferid, string user, string password, string fixedsaltpw) {
            base.Channel.RemoveDownload(transferid, user, password, fixedsaltpw);
        }
        
        public System.Threading.Tasks.Task RemoveDownloadAsync(System.Guid transferid, string user, string password, string fixedsaltpw) {
            return base.Channel.RemoveDownloadAsync(transferid, user, password, fixedsaltpw);
        }
    }
#endif

    [System.ServiceModel.MessageContractAttribute(WrapperName="UserFileStream", WrapperNamespace="GalreTia.Gateway.Server", IsWrapped=true)]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserFileStream {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public string FixedSaltPassword;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public string RelativePath;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public System.Guid TransferID;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public string User;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="GalreTia.Gateway.Server", Order=0)]
        public System.IO.Stream Data;
        
        public UserFileStream() {
        }
        
        public UserFileStream(string FixedSaltPassword, string Password, string RelativePath, System.Guid TransferID, string User, System.IO.Stream Data) {
            this.FixedSaltPassword = FixedSaltPassword;
            this.Password = Password;
            this.RelativePath = RelativePath;
            this.TransferID = TransferID;
            this.User = User;
            this.Data = Data;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileDownloadRequest", WrapperNamespace="GalreTia.Gateway.Server", IsWrapped=true)]
    public class FileDownloadRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="GalreTia.Gateway.Server", Order=0)]
        public int FileID;
        
        public FileDownloadRequest() {
        }
        
        public FileDownloadRequest(int FileID) {
            this.FileID = FileID;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="UserFileDownloadRequest", WrapperNamespace="GalreTia.Gateway.Server", IsWrapped=true)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserFileDownloadRequest {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public string FixedSaltPassword;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public string Password;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public string User;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="GalreTia.Gateway.Server", Order=0)]
        public int FileID;
        
        public UserFileDownloadRequest() {
        }
        
        public UserFileDownloadRequest(string FixedSaltPassword, string Password, string User, int FileID) {
            this.FixedSaltPassword = FixedSaltPassword;
            this.Password = Password;
            this.User = User;
            this.FileID = FileID;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(WrapperName="FileStream", WrapperNamespace="GalreTia.Gateway.Server", IsWrapped=true)]
    public class FileStream {
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public string RelativePath;
        
        [System.ServiceModel.MessageHeaderAttribute(Namespace="GalreTia.Gateway.Server")]
        public System.Guid TransferID;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="GalreTia.Gateway.Server", Order=0)]
        public System.IO.Stream Data;
        
        public FileStream() {
        }
        
        public FileStream(string RelativePath, System.Guid TransferID, System.IO.Stream Data) {
            this.RelativePath = RelativePath;
            this.TransferID = TransferID;
            this.Data = Data;
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ExchangeFileServiceClient : System.ServiceModel.ClientBase<IExchangeFileService>, GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService {
        
        public ExchangeFileServiceClient() {
        }
        
        public ExchangeFileServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ExchangeFileServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ExchangeFileServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ExchangeFileServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileDownloadRequest GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService.UploadFile(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileStream request) {
            return base.Channel.UploadFile(request);
        }
        
        public int UploadFile(string FixedSaltPassword, string Password, string RelativePath, System.Guid TransferID, string User, System.IO.Stream Data) {
            GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileStream inValue = new GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileStream();
            inValue.FixedSaltPassword = FixedSaltPassword;
            inValue.Password = Password;
            inValue.RelativePath = RelativePath;
            inValue.TransferID = TransferID;
            inValue.User = User;
            inValue.Data = Data;
            GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileDownloadRequest retVal = ((GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService)(this)).UploadFile(inValue);
            return retVal.FileID;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileDownloadRequest> GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService.UploadFileAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileStream request) {
            return base.Channel.UploadFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileDownloadRequest> UploadFileAsync(string FixedSaltPassword, string Password, string RelativePath, System.Guid TransferID, string User, System.IO.Stream Data) {
            GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileStream inValue = new GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileStream();
            inValue.FixedSaltPassword = FixedSaltPassword;
            inValue.Password = Password;
            inValue.RelativePath = RelativePath;
            inValue.TransferID = TransferID;
            inValue.User = User;
            inValue.Data = Data;
            return ((GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService)(this)).UploadFileAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileStream GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService.DownloadFile(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileDownloadRequest request) {
            return base.Channel.DownloadFile(request);
        }
        
        public string DownloadFile(string FixedSaltPassword, string Password, string User, int FileID, out System.Guid TransferID, out System.IO.Stream Data) {
            GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileDownloadRequest inValue = new GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileDownloadRequest();
            inValue.FixedSaltPassword = FixedSaltPassword;
            inValue.Password = Password;
            inValue.User = User;
            inValue.FileID = FileID;
            GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileStream retVal = ((GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService)(this)).DownloadFile(inValue);
            TransferID = retVal.TransferID;
            Data = retVal.Data;
            return retVal.RelativePath;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileStream> GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService.DownloadFileAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileDownloadRequest request) {
            return base.Channel.DownloadFileAsync(request);
        }
        
        public System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.FileStream> DownloadFileAsync(string FixedSaltPassword, string Password, string User, int FileID) {
            GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileDownloadRequest inValue = new GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.UserFileDownloadRequest();
            inValue.FixedSaltPassword = FixedSaltPassword;
            inValue.Password = Password;
            inValue.User = User;
            inValue.FileID = FileID;
            return ((GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IExchangeFileService)(this)).DownloadFileAsync(inValue);
        }
    }

    [System.Diagnostics.DebuggerStepThrough()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UserInfoServiceClient : System.ServiceModel.ClientBase<IUserInfoService>, GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.IUserInfoService {
        
        public UserInfoServiceClient() {
        }
        
        public UserInfoServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UserInfoServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserInfoServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UserInfoServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public System.Collections.Generic.List<string> GetAllUserNames() {
            return base.Channel.GetAllUserNames();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAllUserNamesAsync() {
            return base.Channel.GetAllUserNamesAsync();
        }
        
        public System.Collections.Generic.List<string> GetAllAdministrators() {
            return base.Channel.GetAllAdministrators();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<string>> GetAllAdministratorsAsync() {
            return SyncOperation.Run(this, () => Channel.GetAllAdministrators());
        }
        
        public byte[] GetSalt(string name) {
            return base.Channel.GetSalt(name);
        }
        
        public System.Threading.Tasks.Task<byte[]> GetSaltAsync(string name) {
            return base.Channel.GetSaltAsync(name);
        }
        
        public byte[] GetFixedSalt() {
            return base.Channel.GetFixedSalt();
        }
        
        public System.Threading.Tasks.Task<byte[]> GetFixedSaltAsync() {
            return base.Channel.GetFixedSaltAsync();
        }
        
        public string GetMailAddress(string name) {
            return base.Channel.GetMailAddress(name);
        }
        
        public System.Threading.Tasks.Task<string> GetMailAddressAsync(string name) {
            return base.Channel.GetMailAddressAsync(name);
        }
        
        public void ResetUserPassword(string user) {
            base.Channel.ResetUserPassword(user);
        }
        
        public System.Threading.Tasks.Task ResetUserPasswordAsync(string user) {
            return SyncOperation.Run(this, () => Channel.ResetUserPassword(user));
        }
        
        public bool PasswordNeeded(string name) {
            return base.Channel.PasswordNeeded(name);
        }
        
        public System.Threading.Tasks.Task<bool> PasswordNeededAsync(string name) {
            return base.Channel.PasswordNeededAsync(name);
        }
        
        public bool AutoLoginPossible() {
            return base.Channel.AutoLoginPossible();
        }
        
        public System.Threading.Tasks.Task<bool> AutoLoginPossibleAsync() {
            return SyncOperation.Run(this, () => Channel.AutoLoginPossible());
        }
    }
}
