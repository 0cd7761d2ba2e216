// Stand-in for the gateway server: the user-info contract (sign-in screen) and the duplex notification
// contract (administrators' sessions) on the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using N = GalreTia.Gateway.ConfigurationTool.Model.NotificationRef;
using G = GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef;

namespace GatewayServerStub
{
	public partial class GatewayServer : G.IUserInfoService, N.INotificationService
	{
		public List<string> GetAllUserNames() { lock (_lock) return _store.Users.Select(u => u.UserName).ToList(); }

		public List<string> GetAllAdministrators() { lock (_lock) return _store.Users.Where(u => u.Role == UserRole.Administrator).Select(u => u.UserName).ToList(); }

		public byte[] GetSalt(string name) { throw new NotSupportedException("Not used by the configuration tool."); }

		public byte[] GetFixedSalt() { throw new NotSupportedException("Not used by the configuration tool."); }

		public string GetMailAddress(string name) { lock (_lock) return Named(name)?.Email; }

		/// <summary>Gives the user a new password and "mails" it (to the Outbox).</summary>
		public void ResetUserPassword(string user)
		{
			lock (_lock)
			{
				var u = Named(user);
				if (u == null || string.IsNullOrWhiteSpace(u.Email)) throw Fault(nameof(RequestErrorType.Argument), "No mail address for " + user + ".");
				string newPassword = Guid.NewGuid().ToString("N").Substring(0, 10);
				var secure = new System.Security.SecureString();
				foreach (char c in newPassword) secure.AppendChar(c);
				_store.Passwords[u.ID] = GalreTia.Gateway.ConfigurationTool.Model.Credentials.GetSaltedPassword(u.UserName, secure);
				Outbox.Add(Tuple.Create(u.Email, "Your new password for the Gateway Server: " + newPassword));
			}
		}

		/// <summary>An administrator always signs in with a password, another user when one is stored.</summary>
		public bool PasswordNeeded(string name)
		{
			lock (_lock) { var u = Named(name); return u == null || u.Role == UserRole.Administrator || _store.Passwords.ContainsKey(u.ID); }
		}

		public bool AutoLoginPossible() { return _autoLogin; }

		/// <summary>Signs the caller's session in; an Admin registration needs an administrator.</summary>
		public N.User Register(string user, string password, string fixedsaltpw, string computername, List<N.ServiceRegistrationOption> sr)
		{
			lock (_lock)
			{
				var u = Authenticate(user, password, sr != null && sr.Contains(N.ServiceRegistrationOption.Admin));
				_admins[OperationContext.Current.SessionId] = OperationContext.Current.GetCallbackChannel<N.INotificationServiceCallback>();
				u.LastLogin = DateTime.Now;
				return new N.User { ID = u.ID, UserName = u.UserName, Email = u.Email, Department = u.Department, Role = (N.UserRole)(int)u.Role, IsOnline = true, LastLogin = u.LastLogin };
			}
		}

		public void Unregister() { lock (_lock) _admins.Remove(OperationContext.Current.SessionId); }

		public bool Heartbeat() { return true; }

		Task<List<string>> G.IUserInfoService.GetAllUserNamesAsync() { return Task.Run(() => GetAllUserNames()); }
		Task<List<string>> G.IUserInfoService.GetAllAdministratorsAsync() { return Task.Run(() => GetAllAdministrators()); }
		Task<byte[]> G.IUserInfoService.GetSaltAsync(string name) { return Task.Run(() => GetSalt(name)); }
		Task<byte[]> G.IUserInfoService.GetFixedSaltAsync() { return Task.Run(() => GetFixedSalt()); }
		Task<string> G.IUserInfoService.GetMailAddressAsync(string name) { return Task.Run(() => GetMailAddress(name)); }
		Task G.IUserInfoService.ResetUserPasswordAsync(string user) { return Task.Run(() => ResetUserPassword(user)); }
		Task<bool> G.IUserInfoService.PasswordNeededAsync(string name) { return Task.Run(() => PasswordNeeded(name)); }
		Task<bool> G.IUserInfoService.AutoLoginPossibleAsync() { return Task.Run(() => AutoLoginPossible()); }
		Task<N.User> N.INotificationService.RegisterAsync(string user, string password, string fixedsaltpw, string computername, List<N.ServiceRegistrationOption> sr) { return Task.FromResult(Register(user, password, fixedsaltpw, computername, sr)); }
		Task N.INotificationService.UnregisterAsync() { Unregister(); return Task.CompletedTask; }
		Task<bool> N.INotificationService.HeartbeatAsync() { return Task.FromResult(true); }
	}
}
