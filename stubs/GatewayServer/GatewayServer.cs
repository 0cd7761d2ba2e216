// Stand-in for the gateway server, which can't be had. It hosts the contracts of the configuration
// tool's own references (002: AdminRef.IAdminService, GatewayServerRef.IUserInfoService and the
// duplex NotificationRef.INotificationService) on net.tcp at localhost, and keeps users, teams,
// settings and backups in memory. Users and teams come from a small settings file; each password is
// stored salted as the tool sends it, and every admin call checks it but the settings, which the tool
// reads and writes on this machine without a password (over the admin pipe). The licence of the file
// (MaxUsers) limits the users; nothing else is granted. Mail can't be sent: a reset password goes to
// the Outbox list instead.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using N = GalreTia.Gateway.ConfigurationTool.Model.NotificationRef;
using G = GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef;

namespace GatewayServerStub
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, IncludeExceptionDetailInFaults = true)]
	public partial class GatewayServer
	{
		/// <summary>The users, their salted passwords and the teams: what a backup holds.</summary>
		private class Store
		{
			public List<User> Users = new List<User>();
			public Dictionary<Guid, string> Passwords = new Dictionary<Guid, string>();
			public List<Team> Teams = new List<Team>();

			public Store Copy()
			{
				return new Store { Users = Users.Select(u => (User)u.Clone()).ToList(), Passwords = new Dictionary<Guid, string>(Passwords), Teams = Teams.Select(t => (Team)t.Clone()).ToList() };
			}
		}

		private readonly object _lock = new object();
		private readonly Store _factory = new Store();
		private Store _store;
		private readonly List<Tuple<DatabaseBackup, Store>> _backups = new List<Tuple<DatabaseBackup, Store>>();
		private readonly Dictionary<string, N.INotificationServiceCallback> _admins = new Dictionary<string, N.INotificationServiceCallback>();
		private readonly int _maxUsers;
		private readonly bool _autoLogin;
		private Settings _settings;
		private ServiceHost _host, _notificationHost;

		/// <summary>Mails the server would have sent: (address, text).</summary>
		public List<Tuple<string, string>> Outbox { get; } = new List<Tuple<string, string>>();

		/// <summary>
		/// Reads &lt;GatewayServer MaxUsers=".." AutoLogin=".."&gt;&lt;User Name Role Email Department
		/// Password(salted)/&gt;&lt;Team Name&gt;&lt;Member User Role/&gt;&lt;/Team&gt;&lt;/GatewayServer&gt;;
		/// this is also the factory database.
		/// </summary>
		public GatewayServer(string settingsFile)
		{
			var root = XDocument.Load(settingsFile).Root;
			_maxUsers = (int)root.Attribute("MaxUsers");
			_autoLogin = (bool?)root.Attribute("AutoLogin") ?? false;
			foreach (var u in root.Elements("User"))
			{
				var user = new User
				{
					ID = Guid.NewGuid(), UserName = (string)u.Attribute("Name"), Email = (string)u.Attribute("Email"), Department = (string)u.Attribute("Department"),
					Role = (UserRole)Enum.Parse(typeof(UserRole), (string)u.Attribute("Role")), Background = new Color(),
				};
				_factory.Users.Add(user);
				if (u.Attribute("Password") != null) _factory.Passwords[user.ID] = (string)u.Attribute("Password");
			}
			foreach (var t in root.Elements("Team"))
				_factory.Teams.Add(new Team
				{
					ID = Guid.NewGuid(), Name = (string)t.Attribute("Name"),
					Members = t.Elements("Member").Select(m => new TeamMember { UserID = _factory.Users.First(u => u.UserName == (string)m.Attribute("User")).ID, Role = (TeamMemberRole)Enum.Parse(typeof(TeamMemberRole), (string)m.Attribute("Role")) }).ToList(),
				});
			_store = _factory.Copy();
		}

		/// <summary>
		/// Opens UserInfo and the admin service on the gateway port (the admin service at
		/// /GatewayServer/AdminPipe: named pipes don't work on Mono) and Notification on the
		/// notification port.
		/// </summary>
		public void Start(int gatewayPort, int notificationPort)
		{
			_settings = new Settings { TcpPortGateway = gatewayPort, TcpPortNotification = notificationPort };
			var binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = 16 * 1024 * 1024 };
			_host = new ServiceHost(this);
			_host.AddServiceEndpoint(typeof(G.IUserInfoService), binding, "net.tcp://localhost:" + gatewayPort + "/GatewayServer/UserInfo");
			_host.AddServiceEndpoint(typeof(IAdminService), binding, "net.tcp://localhost:" + gatewayPort + "/GatewayServer/AdminPipe");
			_host.Open();
			// Mono listens on one port per host, so the notification port has a host of its own.
			_notificationHost = new ServiceHost(this);
			_notificationHost.AddServiceEndpoint(typeof(N.INotificationService), binding, "net.tcp://localhost:" + notificationPort + "/GatewayServer/Notification");
			_notificationHost.Open();
		}

		public void Stop()
		{
			lock (_lock) _admins.Clear();
			foreach (var host in new[] { _host, _notificationHost })
				try { host?.Close(TimeSpan.FromSeconds(2)); } catch (Exception) { host?.Abort(); }
			_host = _notificationHost = null;
		}

		private User Named(string name) { return _store.Users.FirstOrDefault(u => u.UserName == name); }

		/// <summary>The user of these credentials, when the stored salted password matches; else an authentication fault.</summary>
		private User Authenticate(string name, string saltedPassword, bool administrator)
		{
			var user = Named(name);
			string stored = null;
			if (user == null || !_store.Passwords.TryGetValue(user.ID, out stored) || stored != saltedPassword)
				throw Fault(nameof(AuthenticationProblemType.InvalidCredentials), "Wrong user name or password.");
			if (administrator && user.Role != UserRole.Administrator)
				throw Fault(nameof(AuthenticationProblemType.RestrictedAccess), name + " is not an administrator.");
			return user;
		}

		/// <summary>
		/// A refusal as a fault the client's code catches (FaultException). It goes without its typed
		/// detail (the contracts' RequestFault, AuthenticationFault): Mono's duplex client can't read a
		/// fault with a detail and waits for ever.
		/// </summary>
		internal static FaultException Fault(string problem, string text)
		{
			return new FaultException(problem + ": " + text);
		}

		/// <summary>Tells every signed-in administrator; one that is gone is dropped.</summary>
		private void Notify(N.MessageHeader header)
		{
			List<KeyValuePair<string, N.INotificationServiceCallback>> admins;
			lock (_lock) admins = _admins.ToList();
			System.Threading.Tasks.Task.Run(() =>
			{
				foreach (var a in admins)
				{
					try { a.Value.Notify(new N.Message { Header = header }); }
					catch (Exception) { lock (_lock) _admins.Remove(a.Key); }
				}
			});
		}
	}
}
