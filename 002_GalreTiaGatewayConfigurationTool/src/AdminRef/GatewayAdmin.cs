namespace GalreTia.Gateway.ConfigurationTool.Model.AdminRef {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="Color", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public class Color : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte AlphaField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte BlueField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte GreenField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private byte RedField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte Alpha {
            get {
                return this.AlphaField;
            }
            set {
                if ((this.AlphaField.Equals(value) != true)) {
                    this.AlphaField = value;
                    this.RaisePropertyChanged("Alpha");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte Blue {
            get {
                return this.BlueField;
            }
            set {
                if ((this.BlueField.Equals(value) != true)) {
                    this.BlueField = value;
                    this.RaisePropertyChanged("Blue");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte Green {
            get {
                return this.GreenField;
            }
            set {
                if ((this.GreenField.Equals(value) != true)) {
                    this.GreenField = value;
                    this.RaisePropertyChanged("Green");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public byte Red {
            get {
                return this.RedField;
            }
            set {
                if ((this.RedField.Equals(value) != true)) {
                    this.RedField = value;
                    this.RaisePropertyChanged("Red");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler previous;
                current = this.propertyChangedHandler;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                } while ((current != previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler previous;
                current = this.propertyChangedHandler;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                } while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public class AuthenticationFault : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private AuthenticationProblemType ProblemField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserNameField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public AuthenticationProblemType Problem {
            get {
                return this.ProblemField;
            }
            set {
                if ((this.ProblemField.Equals(value) != true)) {
                    this.ProblemField = value;
                    this.RaisePropertyChanged("Problem");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                if ((object.ReferenceEquals(this.UserNameField, value) != true)) {
                    this.UserNameField = value;
                    this.RaisePropertyChanged("UserName");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler previous;
                current = this.propertyChangedHandler;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                } while ((current != previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler previous;
                current = this.propertyChangedHandler;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                } while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public class DataSourceFault : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DatabaseExceptionMessageField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string DatabaseExceptionMessage {
            get {
                return this.DatabaseExceptionMessageField;
            }
            set {
                if ((object.ReferenceEquals(this.DatabaseExceptionMessageField, value) != true)) {
                    this.DatabaseExceptionMessageField = value;
                    this.RaisePropertyChanged("DatabaseExceptionMessage");
                }
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler previous;
                current = this.propertyChangedHandler;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                } while ((current != previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler previous;
                current = this.propertyChangedHandler;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                } while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public class RequestFault : object, System.Runtime.Serialization.IExtensibleDataObject, System.ComponentModel.INotifyPropertyChanged {
        
        [System.NonSerializedAttribute()]
        private System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DescriptionField;
        
        [System.Runtime.Serialization.OptionalFieldAttribute()]
        private RequestErrorType ErrorTypeField;

        private System.ComponentModel.PropertyChangedEventHandler propertyChangedHandler;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public string Description {
            get {
                return this.DescriptionField;
            }
            set {
                if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                    this.DescriptionField = value;
                    this.RaisePropertyChanged("Description");
                }
            }
        }
        
        [System.Runtime.Serialization.DataMemberAttribute()]
        public RequestErrorType ErrorType {
            get {
                return this.ErrorTypeField;
            }
            set {
                if ((this.ErrorTypeField.Equals(value) != true)) {
                    this.ErrorTypeField = value;
                    this.RaisePropertyChanged("ErrorType");
                }
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged {
            add {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler previous;
                current = this.propertyChangedHandler;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Combine(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                } while ((current != previous));
            }
            remove {
                System.ComponentModel.PropertyChangedEventHandler current;
                System.ComponentModel.PropertyChangedEventHandler previous;
                current = this.propertyChangedHandler;
                do {
                    previous = current;
                    System.ComponentModel.PropertyChangedEventHandler updated = (System.ComponentModel.PropertyChangedEventHandler)System.Delegate.Remove(previous, value);
                    current = System.Threading.Interlocked.CompareExchange(ref this.propertyChangedHandler, updated, previous);
                } while ((current != previous));
            }
        }
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.propertyChangedHandler;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AdminServiceClient : System.ServiceModel.ClientBase<IAdminService>, IAdminService {
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminServiceClient"/> class.
        /// </summary>
        public AdminServiceClient() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration to use</param>
        public AdminServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration to use</param>
        /// <param name="remoteAddress">The endpoint to connect to</param>
        public AdminServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminServiceClient"/> class.
        /// </summary>
        /// <param name="endpointConfigurationName">The endpoint configuration to use</param>
        /// <param name="remoteAddress">The endpoint to connect to</param>
        public AdminServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="AdminServiceClient"/> class.
        /// </summary>
        /// <param name="binding">The binding to use</param>
        /// <param name="remoteAddress">The endpoint to connect to</param>
        public AdminServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        public System.Collections.Generic.List<User> DownloadAllUsers(string user, string password, string fixedSaltPassword) {
            return base.Channel.DownloadAllUsers(user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<User>> DownloadAllUsersAsync(string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.DownloadAllUsers(user, password, fixedSaltPassword));
        }

        public System.Collections.Generic.List<Team> DownloadAllTeams(string user, string password, string fixedSaltPassword) {
            return base.Channel.DownloadAllTeams(user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<Team>> DownloadAllTeamsAsync(string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.DownloadAllTeams(user, password, fixedSaltPassword));
        }

        public User UploadUser(User usr, string user, string password, string fixedSaltPassword) {
            return base.Channel.UploadUser(usr, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<User> UploadUserAsync(User usr, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.UploadUser(usr, user, password, fixedSaltPassword));
        }

        public void UpdateUserPassword(User current, string oldPassword, string newPassword, string user, string password, string fixedSaltPassword) {
            base.Channel.UpdateUserPassword(current, oldPassword, newPassword, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task UpdateUserPasswordAsync(User current, string oldPassword, string newPassword, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.UpdateUserPassword(current, oldPassword, newPassword, user, password, fixedSaltPassword));
        }

        public Team UploadTeam(Team tm, string user, string password, string fixedSaltPassword) {
            return base.Channel.UploadTeam(tm, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<Team> UploadTeamAsync(Team tm, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.UploadTeam(tm, user, password, fixedSaltPassword));
        }

        public void RemoveUser(User usr, string user, string password, string fixedSaltPassword) {
            base.Channel.RemoveUser(usr, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task RemoveUserAsync(User usr, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.RemoveUser(usr, user, password, fixedSaltPassword));
        }

        public void RemoveTeam(Team tm, string user, string password, string fixedSaltPassword) {
            base.Channel.RemoveTeam(tm, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task RemoveTeamAsync(Team tm, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.RemoveTeam(tm, user, password, fixedSaltPassword));
        }

        public Settings DownloadSettings(string user, string password, string fixedSaltPassword) {
            return base.Channel.DownloadSettings(user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<Settings> DownloadSettingsAsync(string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.DownloadSettings(user, password, fixedSaltPassword));
        }

        public void UploadSettings(Settings s, string user, string password, string fixedSaltPassword) {
            base.Channel.UploadSettings(s, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task UploadSettingsAsync(Settings s, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.UploadSettings(s, user, password, fixedSaltPassword));
        }

        public System.Collections.Generic.List<DatabaseBackup> DownloadBackupInformation(string user, string password, string fixedSaltPassword) {
            return base.Channel.DownloadBackupInformation(user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<System.Collections.Generic.List<DatabaseBackup>> DownloadBackupInformationAsync(string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.DownloadBackupInformation(user, password, fixedSaltPassword));
        }

        public bool RestoreDatabase(DatabaseBackup dbb, bool createBackupFirst, string user, string password, string fixedSaltPassword) {
            return base.Channel.RestoreDatabase(dbb, createBackupFirst, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<bool> RestoreDatabaseAsync(DatabaseBackup dbb, bool createBackupFirst, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.RestoreDatabase(dbb, createBackupFirst, user, password, fixedSaltPassword));
        }

        public void CreateBackup(GalreTia.GARNONIX.General.AliasedString title, GalreTia.GARNONIX.General.AliasedString description, string user, string password, string fixedSaltPassword) {
            base.Channel.CreateBackup(title, description, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task CreateBackupAsync(GalreTia.GARNONIX.General.AliasedString title, GalreTia.GARNONIX.General.AliasedString description, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.CreateBackup(title, description, user, password, fixedSaltPassword));
        }

        public bool UpdateBackup(DatabaseBackup dbb, string user, string password, string fixedSaltPassword) {
            return base.Channel.UpdateBackup(dbb, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<bool> UpdateBackupAsync(DatabaseBackup dbb, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.UpdateBackup(dbb, user, password, fixedSaltPassword));
        }

        public bool DeleteBackup(DatabaseBackup dbb, string user, string password, string fixedSaltPassword) {
            return base.Channel.DeleteBackup(dbb, user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<bool> DeleteBackupAsync(DatabaseBackup dbb, string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.DeleteBackup(dbb, user, password, fixedSaltPassword));
        }

        public bool RestoreFactoryDatabase(string user, string password, string fixedSaltPassword) {
            return base.Channel.RestoreFactoryDatabase(user, password, fixedSaltPassword);
        }

        public System.Threading.Tasks.Task<bool> RestoreFactoryDatabaseAsync(string user, string password, string fixedSaltPassword) {
            return SyncOperation.Run(this, () => Channel.RestoreFactoryDatabase(user, password, fixedSaltPassword));
        }
    }
}
