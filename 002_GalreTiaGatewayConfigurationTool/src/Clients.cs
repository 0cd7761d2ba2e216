/*
 * Manages three WCF connections to the gateway server: a duplex notification channel used for
 * login, logout and settings-change callbacks, a user-info channel for lookups made before login,
 * and a named-pipe admin channel for users, teams, server settings and database backups. Local
 * gateway settings are read from an in-process client library model held in a static field.
 * Whenever they are reloaded, ResetProxies compares them with a backup snapshot and rebuilds only
 * the proxies whose host or port changed. Property-changed events drive the flow: going online
 * starts a background download of server settings, going offline clears authentication, and port
 * edits on GatewaySettings are copied into GatewayServerSettings. Most admin calls pass the user
 * name and both salted passwords from Credentials on every request, while the settings download
 * and upload pass empty strings.
 */
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using GalreTia.Gateway.ConfigurationTool.Model.NotificationRef;
using GalreTia.MVVM;
using GalreTia.WCF;
using GalreTia.Instrumentation;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;

namespace GalreTia.Gateway.ConfigurationTool.Model
{
    /// <summary>
    /// Implementing INotificationServiceCallback lets this instance be handed to the duplex proxy
    /// as its InstanceContext, so the service's Notify callbacks arrive here.
    /// </summary>
    public class Clients : Notifier, INotificationServiceCallback
    {
        private readonly ILogger _logger;
        private bool _isOnline;
        private bool _isAuthenticated;
        /// <summary>
        /// Static, so every Clients instance shares one client model, and IsRunning reads the same
        /// object from all of them.
        /// </summary>
        private static Gateway.Client.Model _client;
        /// <summary>
        /// Snapshot of the last applied gateway settings. ResetProxies compares the current
        /// settings against it, so it must be replaced only after ResetProxies has run.
        /// </summary>
        internal Library.GatewaySettings _backupGatewaySettings;
        /// <summary>
        /// Clone of GatewayServerSettings taken after each successful download from the admin
        /// service.
        /// </summary>
        internal Settings _backupGatewayServerSettings;
        private Library.GatewaySettings _gatewaySettings;
        private Settings _gatewayServerSettings;
        private DuplexClientProxy<NotificationServiceClient, INotificationService> _notificationProxy;
        private SimpleClientProxy<GatewayServerRef.UserInfoServiceClient, GatewayServerRef.IUserInfoService> _userInfoProxy;
        /// <summary>
        /// True only while UpdateUserPasswordAsync is inside its service call; the admin proxy's
        /// ErrorReceived handler reads it to decide whether to act on an error.
        /// </summary>
        private bool _updatingUserPassword;
        private SimpleClientProxy<AdminServiceClient, IAdminService> _adminProxy;

        public Credentials Credentials { get; private set; }
        /// <summary>
        /// False when the client model was never created, for example when its constructor threw
        /// and the exception was only logged.
        /// </summary>
        public bool IsRunning { get { return _client != null && _client.IsRunning; } }

        public bool IsOnline
        {
            get { return _isOnline; }
            set
            {
                // Raises PropertyChanged only on a real change, so the background settings refresh
                // in Clients_PropertyChanged runs once for each switch from offline to online.
                if (_isOnline != value)
                {
                    _isOnline = value;
                    OnPropertyChanged();
                }
            }
        }

        public bool IsAuthenticated
        {
            get { return _isAuthenticated; }
            set
            {
                // Unlike IsOnline, this raises PropertyChanged on every assignment, even when the
                // value is unchanged.
                _isAuthenticated = value;
                OnPropertyChanged();
            }
        }

        public Library.GatewaySettings GatewaySettings
        {
            get { return _gatewaySettings; }
            set
            {
                _gatewaySettings = value;
                OnPropertyChanged();
            }
        }

        public AdminRef.Settings GatewayServerSettings
        {
            get { return _gatewayServerSettings; }
            set
            {
                _gatewayServerSettings = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// uri that should connect to the gateway service
        /// </summary>
        protected string GatewayUri
        {
            get
            {
                if (GatewaySettings != null && !string.IsNullOrWhiteSpace(GatewaySettings.ServerIP))
                {
                    return "net.tcp://" + GatewaySettings.ServerIP + ":" + GatewaySettings.GatewayPort + "/GatewayServer/";
                }
                else
                    return "net.tcp://localhost:501/GatewayServer/";
            }
        }

        /// <summary>
        /// uri that should connect to the notification service
        /// </summary>
        protected string NotificationUri
        {
            get
            {
                // Same construction as GatewayUri but with NotificationPort, falling back to
                // localhost on port 502.
                if (GatewaySettings != null && !string.IsNullOrWhiteSpace(GatewaySettings.ServerIP))
                {
                    return "net.tcp://" + GatewaySettings.ServerIP + ":" + GatewaySettings.NotificationPort + "/GatewayServer/";
                }
                else
                    return "net.tcp://localhost:502/GatewayServer/";
            }
        }

        /// <summary>
        /// start all wcf proxies
        /// </summary>
        public Clients(ILogger logger)
        {
            // Clients_PropertyChanged is subscribed before any property is assigned. As a result,
            // assigning GatewaySettings and GatewayServerSettings below also attaches their own
            // change handlers.
            _logger = logger;

            // bind to property changed events
            PropertyChanged += Clients_PropertyChanged;

            // set variables
            Credentials = new Credentials();
            _backupGatewaySettings = new GalreTia.Gateway.ConfigurationTool.Model.Library.GatewaySettings();
            _backupGatewayServerSettings = new GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Settings();

            // obtain server settings
            GatewaySettings = new GalreTia.Gateway.ConfigurationTool.Model.Library.GatewaySettings()
            {
                // initialize strings and integers
                GatewayPort = 0, NotificationPort = 0, ServerIP = "", SQLServerInstance = ""
            };

            // A zero TcpPortNotification is what SetGatewayServerSettingsAsync treats as settings
            // that have not been loaded yet.
            GatewayServerSettings = new GalreTia.Gateway.ConfigurationTool.Model.AdminRef.Settings()
            {
                TcpPortGateway = 0,
                TcpPortNotification = 0
            };

            // set proxy interfaces
            SetNotificationProxy();
            // The proxies are built while ServerIP is still empty, so the notification and
            // user-info proxies start on the localhost default URIs until RefreshGatewaySettings
            // loads real values.
            SetAdminProxy();
            SetUserInfoProxy();

            // start client (library for individual functions)
            try
            {
                // Failures while creating or starting the client are logged and not rethrown, so
                // construction still succeeds. GatewayException goes to the info log and any other
                // exception to the error log.
                _client = new Gateway.Client.Model(Client.HostType.Gateway);
                _client.PropertyChanged += _client_PropertyChanged;
                // Raises IsRunning by hand once, so gateway settings are loaded and listeners are
                // notified even if the model was already running.
                _client_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("IsRunning"));
                _client.LoginService.MessageReceived += LoginService_MessageReceived;
                // Started only after every handler is attached, so state changes and messages
                // raised during start-up are handled.
                _client.Start();
            }
            catch (Gateway.Client.GatewayException e)  { logger.InfoOrSkip(e.Message); }
            catch (Exception e)         { logger.ErrorOrSkip(e); }
        }

        /// <summary>
        /// reset notification proxy with new gateway settings
        /// </summary>
        private void SetNotificationProxy()
        {
            // setup eventhandler
            EventHandler<StatusEventArgs> handler = ((object s, StatusEventArgs e) => { IsOnline = e.IsServiceAvailable; });

            // The previous duplex proxy is closed before being replaced, so only one proxy holds
            // this callback instance at a time.
            if (_notificationProxy != null)
            {
                _notificationProxy.ServiceStatusChanged -= handler;
                _notificationProxy.Close(true);
            }

            // create duplex proxy for wcf
            _notificationProxy = new DuplexClientProxy<NotificationServiceClient, INotificationService>
            (
                _logger,
                new InstanceContext(this),
                "netTcpNotification",
                NotificationUri + "Notification"
            );

            _notificationProxy.ServiceStatusChanged += handler;
            // Takes the current availability right away instead of waiting for the first
            // ServiceStatusChanged event.
            IsOnline = _notificationProxy.IsServiceAvailable;
        }

        /// <summary>
        /// reset info proxy with new gateway settings
        /// </summary>
        private void SetUserInfoProxy()
        {
            // Rebuilt by ResetProxies whenever the server IP or gateway port differs from the
            // backup snapshot.
            _userInfoProxy = new SimpleClientProxy<GatewayServerRef.UserInfoServiceClient, GatewayServerRef.IUserInfoService>
            (
                _logger,
                "netTcpInfo",
                GatewayUri + "UserInfo"
            );
        }

        /// <summary>
        /// sets admin proxy for win_service connection
        /// </summary>
        private void SetAdminProxy()
        {
            // The address is a fixed local named pipe that does not depend on GatewaySettings, so
            // this proxy is built only once, in the constructor.
            _adminProxy = new SimpleClientProxy<AdminServiceClient, IAdminService>
            (
                _logger,
                "netPipeAdmin",
                @"net.pipe://localhost/GatewayServer/AdminPipe"
            );

            // add a handler, such that wrong passwords will be reported to the user
            _adminProxy.ErrorReceived += (object s, System.IO.ErrorEventArgs args) =>
            {
                // if updating user password
                if (_updatingUserPassword)
                {
                    // Cleared here because UpdateUserPasswordAsync does not reach its own reset
                    // when the service call fails. Only FaultExceptions are rethrown; other errors
                    // during a password update are dropped.
                    _updatingUserPassword = false;
                    
                    // try to get errors and raise appropriate errors
                    Exception e = args.GetException();

                    // raise exception errors for view to catch
                    if (e is FaultException)
                        throw e;
                }
            };
        }

        /// <summary>
        /// downloads all Users from the gateway and returns them as list
        /// throws exception if fails
        /// </summary>
        internal async Task<List<AdminRef.User>> DownloadAllUsersAsync()
        {
            // Each admin call runs a lambda on the proxy's AdminServiceClient and passes the
            // current credentials. The other admin methods below follow the same pattern.
            return await _adminProxy.ServiceRequestAsync((async (AdminServiceClient proxy) =>
            {
                return await proxy.DownloadAllUsersAsync(Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
            }), "DownloadAllUsersAsync");
        }

        /// <summary>
        /// downloads all Teams from the gateway and returns them as list
        /// throws exception if fails
        /// </summary>
        internal async Task<List<AdminRef.Team>> DownloadAllTeamsAsync()
        {
            return await _adminProxy.ServiceRequestAsync((async (AdminServiceClient proxy) =>
            {
                return await proxy.DownloadAllTeamsAsync(Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
            }), "DownloadAllTeamsAsync");
        }

        /// <summary>
        /// Downloads the server settings and stores them, then runs ResetProxies against the
        /// gateway-settings backup, then clones the result into the server-settings backup. This
        /// order means the backup always matches the last downloaded data.
        /// </summary>
        internal async Task RefreshGatewayServerSettingsAsync()
        {
            // get all server settings row from service
            await _adminProxy.ServiceRequestAsync(
                // get server settings to be able to store port numbers and server ip
                async (proxy) =>
                {
                    // The download sends empty strings for user, password and fixed password, so
                    // it can run before login, for example when the connection comes online.
                    AdminRef.Settings data = await proxy.DownloadSettingsAsync("", "", "");

                    // then remember settings
                    GatewayServerSettings = data;
                }, "RefreshGatewayServerSettingsAsync");

            // reset all proxies
            ResetProxies();

            // then remember original settings
            _backupGatewayServerSettings = GatewayServerSettings.Clone() as AdminRef.Settings;
        }

        /// <summary>
        /// Uploads GatewayServerSettings only if the notification port is non-zero when checked.
        /// </summary>
        internal async Task SetGatewayServerSettingsAsync()
        {
            // without a notification port, reload the settings from the service
            if (GatewayServerSettings.TcpPortNotification == 0)
            {
                // The refresh is started in the background and not awaited. The check below still
                // sees the notification port as it was when this method ran.
                Task task = Task.Run(async () =>
                {
                    try { await RefreshGatewayServerSettingsAsync(); }
                    catch (Exception ex) { _logger.ErrorOrSkip(ex); }
                });
            }

            if (GatewayServerSettings.TcpPortNotification != 0)
            {
                await _adminProxy.ServiceRequestAsync(async (proxy) =>
                {
                    // upload settings to gateway service (no password check needed)
                    await proxy.UploadSettingsAsync(GatewayServerSettings, "", "", "");
                }, "SetGatewayServerSettingsAsync");
            }
        }
        
        /// <summary>
        /// Returns the service's list of backups.
        /// </summary>
        internal async Task<List<AdminRef.DatabaseBackup>> DownloadBackupInformationAsync()
        {
            return await _adminProxy.ServiceRequestAsync(
                async (proxy) =>
                {
                    return await proxy.DownloadBackupInformationAsync(Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
                }, "DownloadBackupInformationAsync");
        }

        /// <summary>
        /// Only the backup's Name and Description are sent; the service does the rest of the
        /// creation.
        /// </summary>
        internal async Task CreateBackupAsync(AdminRef.DatabaseBackup backup)
        {
            await _adminProxy.ServiceRequestAsync(
                async (proxy) =>
                {
                    await proxy.CreateBackupAsync(backup.Name, backup.Description, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
                }, "CreateBackupAsync");
        }

        internal async Task UpdateBackupAsync(AdminRef.DatabaseBackup backup)
        {
            await _adminProxy.ServiceRequestAsync(
                async (proxy) =>
                {
                    await proxy.UpdateBackupAsync(backup, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
                }, "UpdateBackupAsync");
        }

        internal async Task DeleteBackupAsync(AdminRef.DatabaseBackup backup)
        {
            await _adminProxy.ServiceRequestAsync(
                async (proxy) =>
                {
                    await proxy.DeleteBackupAsync(backup, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
                }, "DeleteBackupAsync");
        }

        /// <summary>
        /// The full backup object goes to the service together with a fixed true flag and the
        /// credentials.
        /// </summary>
        internal async Task RestoreDatabaseAsync(AdminRef.DatabaseBackup backup)
        {
            await _adminProxy.ServiceRequestAsync(
                async (proxy) =>
                {
                    await proxy.RestoreDatabaseAsync(backup, true, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
                }, "RestoreDatabaseAsync");
        }

        /// <summary>
        /// Returns the task from ServiceRequestAsync directly instead of awaiting it, so errors
        /// surface when the caller awaits.
        /// </summary>
        internal Task ResetFactoryDatabaseAsync()
        {
            return _adminProxy.ServiceRequestAsync(async (proxy) =>
            {
                await proxy.RestoreFactoryDatabaseAsync(Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
            }, "ResetFactoryDatabaseAsync");
        }

        internal async Task UploadUserAsync(AdminRef.User user)
        {
            await _adminProxy.ServiceRequestAsync(async (proxy) =>
            {
                await proxy.UploadUserAsync(user, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
            }, "UploadUserAsync");
        }

        internal async Task RemoveUserAsync(AdminRef.User user)
        {
            await _adminProxy.ServiceRequestAsync(async (proxy) =>
            {
                await proxy.RemoveUserAsync(user, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
            }, "RemoveUserAsync");
        }

        internal async Task UploadTeamAsync(AdminRef.Team team)
        {
            await _adminProxy.ServiceRequestAsync(async (proxy) =>
            {
                await proxy.UploadTeamAsync(team, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
            }, "UploadTeamAsync");
        }

        internal async Task RemoveTeamAsync(AdminRef.Team team)
        {
            await _adminProxy.ServiceRequestAsync(async (proxy) =>
            {
                await proxy.RemoveTeamAsync(team, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
            }, "RemoveTeamAsync");
        }

        internal async Task UpdateUserPasswordAsync(AdminRef.User user, string oldPassword, string newPassword)
        {
            await _adminProxy.ServiceRequestAsync(async (proxy) =>
            {
                // Set inside the lambda, so the flag covers only the actual service call that the
                // ErrorReceived handler watches.
                _updatingUserPassword = true;
                await proxy.UpdateUserPasswordAsync(user, oldPassword, newPassword, Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword);
                _updatingUserPassword = false;
            }, "UpdateUserPasswordAsync");
        }

        /// <summary>
        /// Calls on the user-info proxy carry no credentials, so they can be used before login.
        /// </summary>
        internal async Task<List<string>> GetUserNamesAsync()
        {
            return await _userInfoProxy.ServiceRequestAsync(async (proxy) =>
            {
                return await proxy.GetAllAdministratorsAsync();
            }, "GetUserNamesAsync");
        }

        internal async Task<bool> AutoLoginPossibleAsync()
        {
            return await _userInfoProxy.ServiceRequestAsync(async (proxy) =>
            {
                return await proxy.AutoLoginPossibleAsync();
            }, "AutoLoginPossibleAsync");
        }

        /// <summary>
        /// A null username returns false without contacting the service.
        /// </summary>
        internal bool PasswordNeeded(string username)
        {
            bool result = false;

            if (username != null)
                result = _userInfoProxy.ServiceRequest((proxy) =>
                {
                    return proxy.PasswordNeeded(username);
                }, "PasswordNeeded");

            return result;
        }

        internal async Task SetResetPasswordAsync(string username)
        {
            await _userInfoProxy.ServiceRequestAsync(async (proxy) =>
            {
                await proxy.ResetUserPasswordAsync(username);
            }, "SetResetPasswordAsync");
        }

        /// <summary>
        /// Returns the per-user salt exactly as the service sends it.
        /// </summary>
        internal byte[] GetUserSalt(string name)
        {
            return _userInfoProxy.ServiceRequest((proxy) => 
            {
                return proxy.GetSalt(name);
            }, "GetUserSalt");
        }

        internal string GetUserMailAddress(string name)
        {
            return _userInfoProxy.ServiceRequest((proxy) =>
            {
                return proxy.GetMailAddress(name);
            }, "GetUserMailAddress");
        }

        /// <summary>
        /// Returns the shared salt from the service, with no per-user input.
        /// </summary>
        internal byte[] GetFixedSalt()
        {
            return _userInfoProxy.ServiceRequest((proxy) =>
            {
                return proxy.GetFixedSalt();
            }, "GetFixedSalt");
        }

        /// <summary>
        /// Tries opening a connection to the service with the given connection properties
        /// </summary>
        /// <exception cref="System.ServiceModel.FaultException">throws a faultexception if login was attempted unsuccessfully</exception>
        internal async Task TryLoginAsync()
        {
            // login through client
            await _notificationProxy.ServiceRequestAsync((async (NotificationServiceClient proxy) =>
            {
                // Reset first, so a failed RegisterAsync leaves IsAuthenticated false. It becomes
                // true only after registration completes.
                IsAuthenticated = false;
                List<ServiceRegistrationOption> options = new List<ServiceRegistrationOption>() { ServiceRegistrationOption.Admin };
                // Registers with only the Admin option and sends this machine's name along with
                // the credentials.
                await proxy.RegisterAsync(Credentials.UserName, Credentials.SaltedPassword, Credentials.FixedSaltedPassword, Environment.MachineName, options);
                IsAuthenticated = true;
            }), false, "TryLoginAsync");
        }

        /// <summary>
        /// log out the user on the login service and reset the credentials
        /// </summary>
        internal async Task TryLogoutAsync()
        {
            // When not authenticated, nothing is sent and the credentials are left unchanged.
            if (IsAuthenticated)
            {
                // log out through client
                await _notificationProxy.ServiceRequestAsync((async (NotificationServiceClient proxy) =>
                {
                    await proxy.UnregisterAsync();
                }), false, "TryLogoutAsync");

                // disconnect callback object
                if (_notificationProxy != null)
                    _notificationProxy.Close(false);
                
                // reset credentials
                Credentials.UserName = "";
                // An empty SecureString replaces the old password, and the user name is cleared
                // just above.
                Credentials.SecurePassword = new System.Security.SecureString();

                // log out field
                IsAuthenticated = false;
            }
        }

        /// <summary>
        /// notification from the service on potential user changes etc.
        /// </summary>
        void INotificationServiceCallback.Notify(Message msg)
        {
            // Only SettingsChanged is acted on; all other headers are ignored.
            switch (msg.Header)
            {
                case MessageHeader.SettingsChanged :
                    // Runs on the thread pool so the callback returns at once. Errors from the
                    // refresh are logged instead of reaching the service.
                    Task task = Task.Run(async () =>
                    {
                        try { await RefreshGatewayServerSettingsAsync(); }
                        catch (Exception ex) { _logger.ErrorOrSkip(ex); }
                    });
                    break;
                default: break;
            }
        }

        public void RefreshGatewaySettings()
        {
            // Does nothing while the client model is missing or stopped.
            if (IsRunning)
            {
                string serverIP, SQLServerInstance;
                int notificationPort, gatewayPort;
                // The four values come from the client library through out parameters and replace
                // GatewaySettings with a new object. That assignment also rehooks
                // GatewaySettings_PropertyChanged through Clients_PropertyChanged.
                _client.LoginService.GetGatewaySettings(out serverIP, out notificationPort, out gatewayPort, out SQLServerInstance);
                GatewaySettings = new Library.GatewaySettings(serverIP, notificationPort, gatewayPort, SQLServerInstance);
                // Runs before the backup below is replaced, so the comparison is against the
                // previous values.
                ResetProxies();
                // IsLocalHost is computed from GatewaySettings, so it has to be raised by hand
                // when that object is replaced.
                OnPropertyChanged("IsLocalHost");
                _backupGatewaySettings = GatewaySettings.Clone() as Library.GatewaySettings;
            }
        }

        /// <summary>
        /// Only passes the values to the client library. The local copy changes later, when
        /// RefreshGatewaySettings runs, for example after a GatewaySettingsChanged message.
        /// </summary>
        public void SetGatewaySettings(Library.GatewaySettings settings)
        {
            if (IsRunning)
                _client.LoginService.SetGatewaySettings(settings.ServerIP, settings.NotificationPort, settings.GatewayPort, settings.SQLServerInstance);
        }

        /// <summary>
        /// Forwards to the client library and is skipped when the client is not running.
        /// </summary>
        public void RefreshDB()
        {
            if (IsRunning)
                _client.LoginService.RefreshDB();
        }

        /// <summary>
        /// resets proxies and raises IP adress property event
        /// </summary>
        private void ResetProxies()
        {
            // reset all proxies in case the IP adress or the ports changed
            bool ipAttribute = _backupGatewaySettings.ServerIP != GatewaySettings.ServerIP;

            // A changed IP rebuilds both proxies. For example, with the same IP and
            // NotificationPort changed from 502 to 6000, only the notification proxy is rebuilt.
            if (ipAttribute || _backupGatewaySettings.NotificationPort != GatewaySettings.NotificationPort)
                SetNotificationProxy();

            if (ipAttribute || _backupGatewaySettings.GatewayPort != GatewaySettings.GatewayPort)
                SetUserInfoProxy();
        }

        /// <summary>
        /// handle property changed events
        /// </summary>
        private void Clients_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "IsOnline":
                    // Coming online starts a background download of server settings, with errors
                    // logged. Going offline forces IsAuthenticated to false.
                    if (IsOnline)
                    {
                        Task task = Task.Run(async () =>
                        {
                            try { await RefreshGatewayServerSettingsAsync(); }
                            catch (Exception ex) { _logger.ErrorOrSkip(ex); }
                        });
                    }
                    else
                        IsAuthenticated = false;
                    break;
                // The handler is removed before being added, so assigning the same settings object
                // again still leaves only one subscription on it.
                case "GatewaySettings":
                    // if other process already used this object, reset
                    if(GatewaySettings != null)
                        GatewaySettings.PropertyChanged -= GatewaySettings_PropertyChanged;
                    // add an event handler to know when a new gateway attribute has been set
                    GatewaySettings.PropertyChanged += GatewaySettings_PropertyChanged;
                    break;
                // Same removal-then-add pattern as for GatewaySettings, applied to the
                // server-settings object.
                case "GatewayServerSettings":
                    // if other process already used this object, reset
                    if(GatewayServerSettings != null)
                        GatewayServerSettings.PropertyChanged -= GatewayServerSettings_PropertyChanged;
                    // add an event handler to know when a new admin attribute has been set
                    GatewayServerSettings.PropertyChanged += GatewayServerSettings_PropertyChanged;
                    break;
                default: break;
            }
        }

        /// <summary>
        /// reflects changes from gateway settings to the client notification settings members
        /// </summary>
        private void GatewaySettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // An IP change is only reported through IPAdressChanged and is not copied into
                // GatewayServerSettings.
                case "ServerIP":
                    OnIPAdressChanged(this);
                    break;
                case "NotificationPort":
                    // Port edits in the local settings are copied into the matching
                    // server-settings field, so a later SetGatewayServerSettingsAsync uploads
                    // them.
                    GatewayServerSettings.TcpPortNotification = GatewaySettings.NotificationPort;
                    break;
                case "GatewayPort":
                    GatewayServerSettings.TcpPortGateway = GatewaySettings.GatewayPort;
                    break;
            }
        }

        /// <summary>
        /// Has no body, so changes to server-settings properties have no effect in this class.
        /// </summary>
        private void GatewayServerSettings_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }
        
        /// <summary>
        /// handle property changed events
        /// </summary>
        private void _client_PropertyChanged(Object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //reset everything if client running state has changed
            switch (e.PropertyName)
            {
                case "IsRunning":
                    // When the client becomes running, gateway settings are reloaded before
                    // IsRunning is raised, so listeners see fresh settings.
                    if (IsRunning)
                        RefreshGatewaySettings();
                    OnPropertyChanged("IsRunning");
                    break;
            }
        }

        /// <summary>
        /// reset gateway settings after receiving a change settings message
        /// </summary>
        private void LoginService_MessageReceived(object sender, Gateway.Client.Services.MessageEventArgs e)
        {
            switch (e.Message.Title)
            {
                // Reacts only to GatewaySettingsChanged and ignores every other message title.
                case Gateway.Client.Message.Header.GatewaySettingsChanged: RefreshGatewaySettings(); break;
            }
        }

        /// <summary>
        /// event handler for a changed ip address
        /// </summary>
        public EventHandler IPAdressChanged;

        /// <summary>
        /// call the ip address changed event handler
        /// </summary>
        private void OnIPAdressChanged(object sender, EventArgs args = null)
        {
            // IPAdressChanged is a public field rather than an event, so it can be null when
            // nobody has subscribed. args is passed through and is null unless given.
            if (IPAdressChanged != null)
                IPAdressChanged(sender, args);
        }

        /// <summary>
        /// An exact, case-sensitive comparison: "localhost" gives true, but "LocalHost" or a
        /// numeric loopback address gives false.
        /// </summary>
        public bool IsLocalHost { get { return GatewaySettings.ServerIP == "localhost"; } }

        public string SQLServerInstance
        {
            get
            {
                // Maps an empty instance name to null, so "" reads as null and "SQLEXPRESS" reads
                // unchanged.
                return GatewaySettings.SQLServerInstance != "" ? GatewaySettings.SQLServerInstance : null;
            }
            private set
            {
                // Writes only when the value differs, so assigning the same name raises no change
                // notification on GatewaySettings.
                if (GatewaySettings.SQLServerInstance != value)
                {
                    GatewaySettings.SQLServerInstance = value;
                }
            }
        }
    }


}
