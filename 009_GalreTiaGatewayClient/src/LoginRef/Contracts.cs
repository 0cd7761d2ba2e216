/*
 * Declares the login service's data contracts and its duplex client. Message carries sender and
 * receiver Addresses, a header and a list of BodyElements, each a Category key with KeyValuePairs.
 * User, Team and TeamMember describe users and teams, while Client, GatewayServerSettings and
 * LicenseSettings describe connected clients and gateway configuration. LoginServiceClient
 * forwards each call, in a blocking and a Task form, through its channel to the service. Being
 * duplex, it also lets the service call back into the object wrapped by the InstanceContext it was
 * built with.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace GalreTia.Gateway.Client.LoginRef
{
    // The data and client types of the login service reference that the other reference files
    // use; data contracts in the gateway's contract namespace.

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class Message
    {
        /// <summary>
        /// Message here names this class, not System.ServiceModel.Channels.Message: a type in the
        /// enclosing namespace takes precedence over one imported by a using directive.
        /// </summary>
        [DataMember] public Address From { get; set; }
        [DataMember] public Address To { get; set; }
        [DataMember] public MessageHeader Header { get; set; }
        /// <summary>
        /// Body is a List here while the exchange reference declares the same contract with arrays;
        /// the DataContractSerializer writes both as the same XML collection.
        /// </summary>
        [DataMember] public List<BodyElement> Body { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class Address
    {
        [DataMember] public Guid ClientID { get; set; }
        [DataMember] public Platform SoftwarePlatform { get; set; }
        [DataMember] public string UserName { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class BodyElement
    {
        [DataMember] public Category Key { get; set; }
        /// <summary>
        /// Content uses the non-generic KeyValuePair class declared below, not
        /// System.Collections.Generic.KeyValuePair; the two differ in arity, so no qualification is
        /// needed.
        /// </summary>
        [DataMember] public List<KeyValuePair> Content { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class KeyValuePair
    {
        [DataMember] public ElementKey Key { get; set; }
        [DataMember] public string AlternativeKey { get; set; }
        /// <summary>
        /// Value is typed object, so its runtime type must be one the DataContractSerializer knows,
        /// a primitive or a declared known type; any other type makes serialization fail.
        /// </summary>
        [DataMember] public object Value { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class User
    {
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string UserName { get; set; }
        [DataMember] public string Department { get; set; }
        [DataMember] public bool IsOnline { get; set; }
        /// <summary>
        /// IsOnline and LastLogin hold whatever the service last sent; nothing in this class
        /// refreshes them.
        /// </summary>
        [DataMember] public DateTime LastLogin { get; set; }
        [DataMember] public GalreTia.GARNONIX.Visualisation.Color Color { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class Team
    {
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string Name { get; set; }
        /// <summary>
        /// Members holds only a user ID and a role per entry; no User data is embedded.
        /// </summary>
        [DataMember] public List<TeamMember> Members { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class TeamMember
    {
        [DataMember] public Guid UserID { get; set; }
        [DataMember] public MemberRole Role { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class Client
    {
        [DataMember] public Guid ID { get; set; }
        [DataMember] public Platform SoftwarePlatform { get; set; }
        [DataMember] public Version ClientVersion { get; set; }
        [DataMember] public Version Version { get; set; }
        [DataMember] public string Description { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class GatewayServerSettings
    {
        [DataMember] public string IPAddress { get; set; }
        /// <summary>
        /// Both ports are plain ints with no range check here; any value is serialized as it
        /// stands.
        /// </summary>
        [DataMember] public int GatewayPort { get; set; }
        [DataMember] public int NotificationPort { get; set; }
        [DataMember] public string SQLServerName { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class LicenseSettings
    {
        /// <summary>
        /// A missing element leaves ExchangeEnabled false, since the deserializer does not run
        /// constructors.
        /// </summary>
        [DataMember] public bool ExchangeEnabled { get; set; }
    }

    public class LoginServiceClient : DuplexClientBase<ILoginService>, ILoginService
    {
        /// <summary>
        /// Reads binding and address from the named endpoint in the application's configuration;
        /// callbackInstance wraps the object that receives the service's callbacks.
        /// </summary>
        public LoginServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName) { }
        /// <summary>
        /// Builds the endpoint in code instead of reading it from configuration.
        /// </summary>
        public LoginServiceClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress) : base(callbackInstance, binding, remoteAddress) { }

        /// <summary>
        /// Each method goes through Channel, which opens the client on first use if it is not open
        /// yet; once the channel faults, later calls throw and the client has to be aborted and
        /// replaced.
        /// </summary>
        public List<string> GetAllUserNames() { return Channel.GetAllUserNames(); }
        /// <summary>
        /// Each Async method returns the channel's Task as it is; ILoginService must declare both
        /// the blocking and the Task form of every operation for these calls to compile.
        /// </summary>
        public Task<List<string>> GetAllUserNamesAsync() { return Channel.GetAllUserNamesAsync(); }
        public bool PasswordNeeded(string username) { return Channel.PasswordNeeded(username); }
        public Task<bool> PasswordNeededAsync(string username) { return Channel.PasswordNeededAsync(username); }
        public bool AutoLoginPossible() { return Channel.AutoLoginPossible(); }
        public Task<bool> AutoLoginPossibleAsync() { return Channel.AutoLoginPossibleAsync(); }
        public ConnectionStatus Register() { return Channel.Register(); }
        public Task<ConnectionStatus> RegisterAsync() { return Channel.RegisterAsync(); }
        public void Unregister() { Channel.Unregister(); }
        public Task UnregisterAsync() { return Channel.UnregisterAsync(); }
        /// <summary>
        /// The password string is handed to the channel unchanged; this client applies no encoding
        /// to it.
        /// </summary>
        public ConnectionStatus RequestLogin(string username, string securepassword) { return Channel.RequestLogin(username, securepassword); }
        public Task<ConnectionStatus> RequestLoginAsync(string username, string securepassword) { return Channel.RequestLoginAsync(username, securepassword); }
        public ConnectionStatus RequestLogout() { return Channel.RequestLogout(); }
        public Task<ConnectionStatus> RequestLogoutAsync() { return Channel.RequestLogoutAsync(); }
        public void RefreshPendingDownloads() { Channel.RefreshPendingDownloads(); }
        public Task RefreshPendingDownloadsAsync() { return Channel.RefreshPendingDownloadsAsync(); }
        public void Heartbeat() { Channel.Heartbeat(); }
        public Task HeartbeatAsync() { return Channel.HeartbeatAsync(); }
        public void UpdateDescription(string newdescription) { Channel.UpdateDescription(newdescription); }
        public Task UpdateDescriptionAsync(string newdescription) { return Channel.UpdateDescriptionAsync(newdescription); }
        public ConnectionStatus GetConnectionStatus() { return Channel.GetConnectionStatus(); }
        public Task<ConnectionStatus> GetConnectionStatusAsync() { return Channel.GetConnectionStatusAsync(); }
        public List<Client> GetAllClients() { return Channel.GetAllClients(); }
        public Task<List<Client>> GetAllClientsAsync() { return Channel.GetAllClientsAsync(); }
        public void LaunchClient(Platform s) { Channel.LaunchClient(s); }
        public Task LaunchClientAsync(Platform s) { return Channel.LaunchClientAsync(s); }
        public GatewayServerSettings GetGatewayServerSettings() { return Channel.GetGatewayServerSettings(); }
        public Task<GatewayServerSettings> GetGatewayServerSettingsAsync() { return Channel.GetGatewayServerSettingsAsync(); }
        /// <summary>
        /// Sends the whole settings object, so any member left at its default is sent as that
        /// default.
        /// </summary>
        public void SetGatewayServerSettings(GatewayServerSettings sett) { Channel.SetGatewayServerSettings(sett); }
        public Task SetGatewayServerSettingsAsync(GatewayServerSettings sett) { return Channel.SetGatewayServerSettingsAsync(sett); }
        public LicenseSettings GetLicenseSettings() { return Channel.GetLicenseSettings(); }
        public Task<LicenseSettings> GetLicenseSettingsAsync() { return Channel.GetLicenseSettingsAsync(); }
        public void SetLicenseSettings(LicenseSettings sett) { Channel.SetLicenseSettings(sett); }
        public Task SetLicenseSettingsAsync(LicenseSettings sett) { return Channel.SetLicenseSettingsAsync(sett); }
        public string GetGatewaySQLInstanceName() { return Channel.GetGatewaySQLInstanceName(); }
        public Task<string> GetGatewaySQLInstanceNameAsync() { return Channel.GetGatewaySQLInstanceNameAsync(); }
        public bool IsGatewaySQLInstanceRunning() { return Channel.IsGatewaySQLInstanceRunning(); }
        public Task<bool> IsGatewaySQLInstanceRunningAsync() { return Channel.IsGatewaySQLInstanceRunningAsync(); }
        public void RefreshDB() { Channel.RefreshDB(); }
        public Task RefreshDBAsync() { return Channel.RefreshDBAsync(); }
    }
}
