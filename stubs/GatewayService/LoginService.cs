// Stand-in for the local gateway service: the Login contract (registration, users, teams,
// clients, settings), answered from the in-memory registry.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using GalreTia.Gateway.Client.LoginRef;

namespace GatewayStub
{
    public partial class GatewayService : ILoginService
    {
        /// <summary>
        /// Register builds a Registration from the call's Version, HostName, Description and
        /// ClientID headers, takes as its user the one the description names, else the settings
        /// file's default user, and stores it under the client ID, replacing any earlier entry with
        /// that ID. Later calls find their caller through the same ClientID header and skip changes
        /// for an unregistered one. Login ignores the password and only switches to a known user
        /// name. Logout clears the name. Several changes are pushed to the other clients, and the
        /// Async methods finish inline.
        /// </summary>
        private GatewayServerSettings _serverSettings = new GatewayServerSettings { IPAddress = "localhost", GatewayPort = 501, NotificationPort = 502, SQLServerName = @".\SQLEXPRESS" };
        private LicenseSettings _licenseSettings = new LicenseSettings { ExchangeEnabled = false };

        public ConnectionStatus Register()
        {
            Version.TryParse(Header("Version"), out var version);
            Enum.TryParse(Header("HostName"), out Platform platform);
            var r = new Registration
            {
                Client = new Client { ID = CallerID, SoftwarePlatform = platform, Version = version, Description = Header("Description") },
                Callback = OperationContext.Current.GetCallbackChannel<ILoginServiceCallback>(),
            };
            r.UserName = UserNamed(r.Client.Description)?.UserName ?? _defaultUser;
            lock (_lock) _clients[r.Client.ID] = r;
            SendToOthers(MessageHeader.ClientsChanged);
            return Status(r);
        }

        public void Unregister()
        {
            lock (_lock) _clients.Remove(CallerID);
            SendToOthers(MessageHeader.ClientsChanged);
        }

        public ConnectionStatus GetConnectionStatus() { return Status(Caller); }

        public List<Client> GetAllClients()
        {
            lock (_lock) return _clients.Values.Select(c => c.Client).ToList();
        }

        public List<string> GetAllUserNames() { return _users.Select(u => u.UserName).ToList(); }

        public bool PasswordNeeded(string username) { return false; }
        public bool AutoLoginPossible() { return Caller != null; }

        public ConnectionStatus RequestLogin(string username, string securepassword)
        {
            var r = Caller;
            if (r != null && UserNamed(username) != null) r.UserName = UserNamed(username).UserName;
            SendToOthers(MessageHeader.NotifyUserChanged);
            return Status(r);
        }

        public ConnectionStatus RequestLogout()
        {
            var r = Caller;
            if (r != null) r.UserName = null;
            SendToOthers(MessageHeader.NotifyUserChanged);
            return Status(r);
        }

        /// <summary>Tells the caller which packages wait for its user (see the Exchange part).</summary>
        public void RefreshPendingDownloads()
        {
            var r = Caller;
            if (r != null) SendPendingDownloads(r.UserName);
        }

        public void Heartbeat() { }

        public void UpdateDescription(string newdescription)
        {
            var r = Caller;
            if (r != null) r.Client.Description = newdescription;
        }

        public void LaunchClient(Platform s) { }

        public GatewayServerSettings GetGatewayServerSettings() { return _serverSettings; }

        public void SetGatewayServerSettings(GatewayServerSettings sett)
        {
            _serverSettings = sett;
            SendToOthers(MessageHeader.GatewaySettingsChanged);
        }

        public LicenseSettings GetLicenseSettings() { return _licenseSettings; }
        public void SetLicenseSettings(LicenseSettings sett) { _licenseSettings = sett; }
        public string GetGatewaySQLInstanceName() { return _serverSettings.SQLServerName; }
        public bool IsGatewaySQLInstanceRunning() { return _host != null; }

        /// <summary>Tells every client to reload its database libraries.</summary>
        public void RefreshDB()
        {
            Send(r => true, MessageHeader.NotifyDatabaseChanged, Chapter(Category.DatabaseRestore));
        }

        public Task<List<string>> GetAllUserNamesAsync() { return Task.FromResult(GetAllUserNames()); }
        public Task<bool> PasswordNeededAsync(string username) { return Task.FromResult(PasswordNeeded(username)); }
        public Task<bool> AutoLoginPossibleAsync() { return Task.FromResult(AutoLoginPossible()); }
        public Task<ConnectionStatus> RegisterAsync() { return Task.FromResult(Register()); }
        public Task UnregisterAsync() { Unregister(); return Task.CompletedTask; }
        public Task<ConnectionStatus> RequestLoginAsync(string username, string securepassword) { return Task.FromResult(RequestLogin(username, securepassword)); }
        public Task<ConnectionStatus> RequestLogoutAsync() { return Task.FromResult(RequestLogout()); }
        public Task RefreshPendingDownloadsAsync() { RefreshPendingDownloads(); return Task.CompletedTask; }
        public Task HeartbeatAsync() { return Task.CompletedTask; }
        public Task UpdateDescriptionAsync(string newdescription) { UpdateDescription(newdescription); return Task.CompletedTask; }
        public Task<ConnectionStatus> GetConnectionStatusAsync() { return Task.FromResult(GetConnectionStatus()); }
        public Task<List<Client>> GetAllClientsAsync() { return Task.FromResult(GetAllClients()); }
        public Task LaunchClientAsync(Platform s) { return Task.CompletedTask; }
        public Task<GatewayServerSettings> GetGatewayServerSettingsAsync() { return Task.FromResult(GetGatewayServerSettings()); }
        public Task SetGatewayServerSettingsAsync(GatewayServerSettings sett) { SetGatewayServerSettings(sett); return Task.CompletedTask; }
        public Task<LicenseSettings> GetLicenseSettingsAsync() { return Task.FromResult(GetLicenseSettings()); }
        public Task SetLicenseSettingsAsync(LicenseSettings sett) { SetLicenseSettings(sett); return Task.CompletedTask; }
        public Task<string> GetGatewaySQLInstanceNameAsync() { return Task.FromResult(GetGatewaySQLInstanceName()); }
        public Task<bool> IsGatewaySQLInstanceRunningAsync() { return Task.FromResult(IsGatewaySQLInstanceRunning()); }
        public Task RefreshDBAsync() { RefreshDB(); return Task.CompletedTask; }
    }
}
