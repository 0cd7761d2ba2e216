// Stand-in for the local gateway service, which can't be had: it hosts 009's own Login (duplex),
// Database and Exchange contracts on net.tcp at localhost and keeps in memory what the clients
// send. Users and teams come from a small settings file. It grants no licence: licence settings
// are stored as set.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Linq;
using GalreTia.Gateway.Client.LoginRef;

namespace GatewayStub
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false, IncludeExceptionDetailInFaults = true)]
    public partial class GatewayService
    {
        private const string HeaderNamespace = "GalreTia.Gateway";
        private readonly object _lock = new object();
        private readonly List<User> _users = new List<User>();
        private readonly List<Team> _teams = new List<Team>();
        private readonly string _defaultUser;
        private readonly Dictionary<Guid, Registration> _clients = new Dictionary<Guid, Registration>();
        private ServiceHost _host;

        private class Registration
        {
            public Client Client;
            public string UserName;
            public ILoginServiceCallback Callback;
        }

        /// <summary>
        /// Reads the users and teams of the settings file:
        /// &lt;Gateway DefaultUser=".."&gt;&lt;User Name=".." Department=".."/&gt;&lt;Team Name=".."&gt;&lt;Member User=".." Role=".."/&gt;&lt;/Team&gt;&lt;/Gateway&gt;.
        /// A client signs in as the user its description names, else as the default user.
        /// </summary>
        public GatewayService(string settingsFile)
        {
            var root = XDocument.Load(settingsFile).Root;
            _defaultUser = (string)root.Attribute("DefaultUser");
            foreach (var u in root.Elements("User"))
                _users.Add(new User { ID = Guid.NewGuid(), UserName = (string)u.Attribute("Name"), Department = (string)u.Attribute("Department"), Color = new GalreTia.GARNONIX.Visualisation.Color() });
            foreach (var t in root.Elements("Team"))
                _teams.Add(new Team
                {
                    ID = Guid.NewGuid(),
                    Name = (string)t.Attribute("Name"),
                    Members = t.Elements("Member").Select(m => new TeamMember
                    {
                        UserID = _users.First(u => u.UserName == (string)m.Attribute("User")).ID,
                        Role = (MemberRole)Enum.Parse(typeof(MemberRole), (string)m.Attribute("Role")),
                    }).ToList(),
                });
        }

        /// <summary>Opens the three endpoints at net.tcp://localhost:port/Gateway/{Login,Database,Exchange}.</summary>
        public void Start(int port)
        {
            // A connection that never finishes its opening handshake must not hold up the next ones.
            var binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = 64 * 1024 * 1024, OpenTimeout = TimeSpan.FromSeconds(5) };
            binding.ReaderQuotas.MaxArrayLength = int.MaxValue;
            binding.ReaderQuotas.MaxStringContentLength = int.MaxValue;
            _host = new ServiceHost(this, new Uri("net.tcp://localhost:" + port + "/Gateway/"));
            _host.AddServiceEndpoint(typeof(ILoginService), binding, "Login");
            _host.AddServiceEndpoint(typeof(GalreTia.Gateway.Client.DBRef.IDatabaseService), binding, "Database");
            _host.AddServiceEndpoint(typeof(GalreTia.Gateway.Client.XRef.IExchangeService), binding, "Exchange");
            // On Mono every open net.tcp session holds a pool thread while it waits for messages, and
            // each client keeps three open: enough threads and sessions must be allowed for new ones.
            System.Threading.ThreadPool.GetMinThreads(out int workers, out int io);
            System.Threading.ThreadPool.SetMinThreads(Math.Max(workers, 200), Math.Max(io, 200));
            _host.Description.Behaviors.Add(new System.ServiceModel.Description.ServiceThrottlingBehavior { MaxConcurrentSessions = 10000, MaxConcurrentCalls = 10000 });
            _host.Open();
        }

        public void Stop()
        {
            lock (_lock) _clients.Clear();
            // Mono's Abort closes the listeners while they still count as open, and their pending accepts then fail on
            // a thread of their own, which ends the process: the host is closed, as the gateway server stand-in's are.
            try { _host?.Close(TimeSpan.FromSeconds(2)); } catch (Exception) { _host?.Abort(); }
            _host = null;
        }

        /// <summary>The value of one of the headers the client proxies send with every call.</summary>
        private static string Header(string name)
        {
            var headers = OperationContext.Current.IncomingMessageHeaders;
            int i = headers.FindHeader(name, HeaderNamespace);
            return i < 0 ? null : headers.GetHeader<string>(i);
        }

        private static Guid CallerID { get { return Guid.TryParse(Header("ClientID"), out var id) ? id : Guid.Empty; } }

        private Registration Caller
        {
            get
            {
                lock (_lock) return _clients.TryGetValue(CallerID, out var r) ? r : null;
            }
        }

        private User UserNamed(string name)
        {
            return _users.FirstOrDefault(u => string.Equals(u.UserName, name, StringComparison.OrdinalIgnoreCase));
        }

        private ConnectionStatus Status(Registration r)
        {
            lock (_lock)
            {
                foreach (var u in _users) u.IsOnline = _clients.Values.Any(c => c.UserName == u.UserName);
                var current = r == null ? null : UserNamed(r.UserName);
                return new ConnectionStatus { IsOnline = true, IsAuthenticated = current != null, Current = current, Users = _users, Teams = _teams };
            }
        }

        /// <summary>Pushes the message through the Login callback to every registered client the filter accepts.</summary>
        private void Send(Func<Registration, bool> to, MessageHeader header, params BodyElement[] body)
        {
            var sender = Caller;
            var message = new Message
            {
                Header = header,
                From = new Address { ClientID = CallerID, SoftwarePlatform = Platform.Gateway, UserName = sender?.UserName ?? "" },
                To = new Address { ClientID = Guid.Empty, SoftwarePlatform = Platform.All, UserName = "" },
                Body = body.ToList(),
            };
            List<Registration> targets;
            lock (_lock) targets = _clients.Values.Where(to).ToList();
            foreach (var r in targets)
                Task.Run(() =>
                {
                    try { r.Callback.ReceiveMessage(message); }
                    catch (Exception) { lock (_lock) _clients.Remove(r.Client.ID); }
                });
        }

        private void SendToOthers(MessageHeader header, params BodyElement[] body)
        {
            Guid caller = CallerID;
            Send(r => r.Client.ID != caller, header, body);
        }

        private static BodyElement Chapter(Category key, params KeyValuePair[] content)
        {
            return new BodyElement { Key = key, Content = content.ToList() };
        }
    }
}
