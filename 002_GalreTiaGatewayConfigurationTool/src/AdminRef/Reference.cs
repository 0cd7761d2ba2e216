namespace GalreTia.Gateway.ConfigurationTool.Model.AdminRef {
    using System.Runtime.Serialization;
    using System;
    
    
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="UserRole", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public enum UserRole : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Banned = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Contributor = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Subscriber = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Administrator = 3,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="GalreTia.Gateway.Server", ConfigurationName="AdminRef.IAdminService")]
    public interface IAdminService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DownloadAllUsers", ReplyAction="GalreTia.Gateway.Server/IAdminService/DownloadAllUsersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/DownloadAllUsersAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/DownloadAllUsersDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User> DownloadAllUsers(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DownloadAllUsers", ReplyAction="GalreTia.Gateway.Server/IAdminService/DownloadAllUsersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User>> DownloadAllUsersAsync(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DownloadAllTeams", ReplyAction="GalreTia.Gateway.Server/IAdminService/DownloadAllTeamsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/DownloadAllTeamsDataSourceFaultFault" +
            "", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/DownloadAllTeamsAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Team> DownloadAllTeams(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DownloadAllTeams", ReplyAction="GalreTia.Gateway.Server/IAdminService/DownloadAllTeamsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Team>> DownloadAllTeamsAsync(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UploadUser", ReplyAction="GalreTia.Gateway.Server/IAdminService/UploadUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/UploadUserDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/UploadUserRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/UploadUserAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User UploadUser(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User usr, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UploadUser", ReplyAction="GalreTia.Gateway.Server/IAdminService/UploadUserResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User> UploadUserAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User usr, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UpdateUserPassword", ReplyAction="GalreTia.Gateway.Server/IAdminService/UpdateUserPasswordResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/UpdateUserPasswordDataSourceFaultFault" +
            "", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/UpdateUserPasswordRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/UpdateUserPasswordAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void UpdateUserPassword(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User current, string oldPassword, string newPassword, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UpdateUserPassword", ReplyAction="GalreTia.Gateway.Server/IAdminService/UpdateUserPasswordResponse")]
        System.Threading.Tasks.Task UpdateUserPasswordAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User current, string oldPassword, string newPassword, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UploadTeam", ReplyAction="GalreTia.Gateway.Server/IAdminService/UploadTeamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/UploadTeamDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/UploadTeamRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/UploadTeamAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Team UploadTeam(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Team tm, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UploadTeam", ReplyAction="GalreTia.Gateway.Server/IAdminService/UploadTeamResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Team> UploadTeamAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Team tm, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/RemoveUser", ReplyAction="GalreTia.Gateway.Server/IAdminService/RemoveUserResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/RemoveUserAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/RemoveUserRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/RemoveUserDataSourceFaultFault" +
            "", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void RemoveUser(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User usr, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/RemoveUser", ReplyAction="GalreTia.Gateway.Server/IAdminService/RemoveUserResponse")]
        System.Threading.Tasks.Task RemoveUserAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.User usr, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/RemoveTeam", ReplyAction="GalreTia.Gateway.Server/IAdminService/RemoveTeamResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/RemoveTeamDataSourceFaultFault" +
            "", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/RemoveTeamAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/RemoveTeamRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void RemoveTeam(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Team tm, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/RemoveTeam", ReplyAction="GalreTia.Gateway.Server/IAdminService/RemoveTeamResponse")]
        System.Threading.Tasks.Task RemoveTeamAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Team tm, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DownloadSettings", ReplyAction="GalreTia.Gateway.Server/IAdminService/DownloadSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/DownloadSettingsAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Settings DownloadSettings(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DownloadSettings", ReplyAction="GalreTia.Gateway.Server/IAdminService/DownloadSettingsResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Settings> DownloadSettingsAsync(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UploadSettings", ReplyAction="GalreTia.Gateway.Server/IAdminService/UploadSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/UploadSettingsRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/UploadSettingsAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void UploadSettings(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Settings s, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UploadSettings", ReplyAction="GalreTia.Gateway.Server/IAdminService/UploadSettingsResponse")]
        System.Threading.Tasks.Task UploadSettingsAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Settings s, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DownloadBackupInformation", ReplyAction="GalreTia.Gateway.Server/IAdminService/DownloadBackupInformationResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/DownloadBackupInformationAuthent" +
            "icationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/DownloadBackupInformationDataSourceF" +
            "aultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/DownloadBackupInformationRequestFault" +
            "Fault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup> DownloadBackupInformation(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DownloadBackupInformation", ReplyAction="GalreTia.Gateway.Server/IAdminService/DownloadBackupInformationResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup>> DownloadBackupInformationAsync(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/RestoreDatabase", ReplyAction="GalreTia.Gateway.Server/IAdminService/RestoreDatabaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/RestoreDatabaseDataSourceFaultFau" +
            "lt", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/RestoreDatabaseAuthenticationFaul" +
            "tFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/RestoreDatabaseRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        bool RestoreDatabase(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup dbb, bool createBackupFirst, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/RestoreDatabase", ReplyAction="GalreTia.Gateway.Server/IAdminService/RestoreDatabaseResponse")]
        System.Threading.Tasks.Task<bool> RestoreDatabaseAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup dbb, bool createBackupFirst, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/CreateBackup", ReplyAction="GalreTia.Gateway.Server/IAdminService/CreateBackupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/CreateBackupAuthenticationFault" +
            "Fault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/CreateBackupRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/CreateBackupDataSourceFaultFaul" +
            "t", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void CreateBackup(GalreTia.GARNONIX.General.AliasedString title, GalreTia.GARNONIX.General.AliasedString description, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/CreateBackup", ReplyAction="GalreTia.Gateway.Server/IAdminService/CreateBackupResponse")]
        System.Threading.Tasks.Task CreateBackupAsync(GalreTia.GARNONIX.General.AliasedString title, GalreTia.GARNONIX.General.AliasedString description, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UpdateBackup", ReplyAction="GalreTia.Gateway.Server/IAdminService/UpdateBackupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/UpdateBackupDataSourceFaultFau" +
            "lt", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/UpdateBackupRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/UpdateBackupAuthenticationFault" +
            "Fault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        bool UpdateBackup(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup dbb, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/UpdateBackup", ReplyAction="GalreTia.Gateway.Server/IAdminService/UpdateBackupResponse")]
        System.Threading.Tasks.Task<bool> UpdateBackupAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup dbb, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DeleteBackup", ReplyAction="GalreTia.Gateway.Server/IAdminService/DeleteBackupResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/DeleteBackupRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/DeleteBackupAuthentication" +
            "FaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/DeleteBackupDataSourceFaultF" +
            "ault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        bool DeleteBackup(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup dbb, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/DeleteBackup", ReplyAction="GalreTia.Gateway.Server/IAdminService/DeleteBackupResponse")]
        System.Threading.Tasks.Task<bool> DeleteBackupAsync(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DatabaseBackup dbb, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/RestoreFactoryDatabase", ReplyAction="GalreTia.Gateway.Server/IAdminService/RestoreFactoryDatabaseResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.DataSourceFault), Action="GalreTia.Gateway.Server/IAdminService/RestoreFactoryDatabaseDataSource" +
            "FaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IAdminService/RestoreFactoryDatabaseAuthent" +
            "icationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.AdminRef.RequestFault), Action="GalreTia.Gateway.Server/IAdminService/RestoreFactoryDatabaseRequestFaul" +
            "tFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        bool RestoreFactoryDatabase(string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IAdminService/RestoreFactoryDatabase", ReplyAction="GalreTia.Gateway.Server/IAdminService/RestoreFactoryDatabaseResponse")]
        System.Threading.Tasks.Task<bool> RestoreFactoryDatabaseAsync(string user, string password, string fixedSaltPassword);
    }
}
