// Stand-in for the gateway server: the admin contract (users, teams, settings, backups) on the in-memory store.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalreTia.GARNONIX.General;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using N = GalreTia.Gateway.ConfigurationTool.Model.NotificationRef;

namespace GatewayServerStub
{
	public partial class GatewayServer : IAdminService
	{
		public List<User> DownloadAllUsers(string user, string password, string fixedSaltPassword)
		{
			lock (_lock) { Authenticate(user, password, true); return _store.Users.Select(u => (User)u.Clone()).ToList(); }
		}

		public List<Team> DownloadAllTeams(string user, string password, string fixedSaltPassword)
		{
			lock (_lock) { Authenticate(user, password, true); return _store.Teams.Select(t => (Team)t.Clone()).ToList(); }
		}

		/// <summary>Adds the user (within the licensed number) or updates the one of its ID; names are unique.</summary>
		public User UploadUser(User usr, string user, string password, string fixedSaltPassword)
		{
			lock (_lock)
			{
				Authenticate(user, password, true);
				if (_store.Users.Any(u => u.UserName == usr.UserName && u.ID != usr.ID)) throw Fault(nameof(RequestErrorType.DuplicatedUserName), "The user name " + usr.UserName + " is taken.");
				var stored = _store.Users.FirstOrDefault(u => u.ID == usr.ID);
				if (stored == null)
				{
					if (_store.Users.Count >= _maxUsers) throw Fault(nameof(RequestErrorType.MaxNumberOfUsersReached), "The licence allows " + _maxUsers + " users.");
					stored = new User { ID = usr.ID == Guid.Empty ? Guid.NewGuid() : usr.ID };
					_store.Users.Add(stored);
				}
				stored.UserName = usr.UserName; stored.Email = usr.Email; stored.Department = usr.Department; stored.Role = usr.Role;
				stored.Background = usr.Background ?? new Color();
				Notify(N.MessageHeader.UsersChanged);
				return (User)stored.Clone();
			}
		}

		/// <summary>Sets a user's password; the old one must match what is stored, if anything is.</summary>
		public void UpdateUserPassword(User current, string oldPassword, string newPassword, string user, string password, string fixedSaltPassword)
		{
			lock (_lock)
			{
				Authenticate(user, password, true);
				if (_store.Users.All(u => u.ID != current.ID)) throw Fault(nameof(RequestErrorType.Argument), "No such user.");
				if (_store.Passwords.TryGetValue(current.ID, out var stored) && stored != oldPassword)
					throw Fault(nameof(AuthenticationProblemType.InvalidCredentials), "The old password of " + current.UserName + " is wrong.");
				_store.Passwords[current.ID] = newPassword;
			}
		}

		public Team UploadTeam(Team tm, string user, string password, string fixedSaltPassword)
		{
			lock (_lock)
			{
				Authenticate(user, password, true);
				_store.Teams.RemoveAll(t => t.ID == tm.ID);
				var team = (Team)tm.Clone();
				team.DeleteRequested = false;
				_store.Teams.Add(team);
				Notify(N.MessageHeader.TeamsChanged);
				return (Team)team.Clone();
			}
		}

		public void RemoveUser(User usr, string user, string password, string fixedSaltPassword)
		{
			lock (_lock)
			{
				if (Authenticate(user, password, true).ID == usr.ID) throw Fault(nameof(RequestErrorType.Argument), "The signed-in administrator can't be removed.");
				_store.Users.RemoveAll(u => u.ID == usr.ID);
				_store.Passwords.Remove(usr.ID);
				foreach (var t in _store.Teams) t.Members.RemoveAll(m => m.UserID == usr.ID);
				Notify(N.MessageHeader.UsersChanged);
			}
		}

		public void RemoveTeam(Team tm, string user, string password, string fixedSaltPassword)
		{
			lock (_lock) { Authenticate(user, password, true); _store.Teams.RemoveAll(t => t.ID == tm.ID); Notify(N.MessageHeader.TeamsChanged); }
		}

		/// <summary>The settings; the tool asks through the admin service on this machine, without a password.</summary>
		public Settings DownloadSettings(string user, string password, string fixedSaltPassword)
		{
			lock (_lock) return (Settings)_settings.Clone();
		}

		/// <summary>Stores the settings (new ports take effect when the server is started again).</summary>
		public void UploadSettings(Settings s, string user, string password, string fixedSaltPassword)
		{
			lock (_lock) _settings = (Settings)s.Clone();
			Notify(N.MessageHeader.SettingsChanged);
		}

		public List<DatabaseBackup> DownloadBackupInformation(string user, string password, string fixedSaltPassword)
		{
			lock (_lock) { Authenticate(user, password, true); return _backups.Select(b => (DatabaseBackup)b.Item1.Clone()).ToList(); }
		}

		/// <summary>Puts back the users and teams of the backup (after backing up the current ones, if asked).</summary>
		public bool RestoreDatabase(DatabaseBackup dbb, bool createBackupFirst, string user, string password, string fixedSaltPassword)
		{
			lock (_lock)
			{
				Authenticate(user, password, true);
				var backup = _backups.FirstOrDefault(b => b.Item1.TimeStamp == dbb.TimeStamp);
				if (backup == null) return false;
				if (createBackupFirst) Backup(new AliasedString { Default = "Before restore" }, new AliasedString { Default = backup.Item1.Name.Default }, DatabaseBackupType.BeforeRestore);
				_store = backup.Item2.Copy();
			}
			Notify(N.MessageHeader.DatabaseRestore);
			return true;
		}

		public void CreateBackup(AliasedString title, AliasedString description, string user, string password, string fixedSaltPassword)
		{
			lock (_lock) { Authenticate(user, password, true); Backup(title, description, DatabaseBackupType.Manual); }
		}

		private void Backup(AliasedString title, AliasedString description, DatabaseBackupType type)
		{
			// The time stamp is the backup's key, so each one is later than the one before.
			var stamp = DateTime.Now;
			if (_backups.Count > 0 && stamp <= _backups.Last().Item1.TimeStamp) stamp = _backups.Last().Item1.TimeStamp.AddTicks(1);
			_backups.Add(Tuple.Create(new DatabaseBackup { Name = title ?? new AliasedString(), Description = description ?? new AliasedString(), BackupType = type, TimeStamp = stamp }, _store.Copy()));
		}

		public bool UpdateBackup(DatabaseBackup dbb, string user, string password, string fixedSaltPassword)
		{
			lock (_lock)
			{
				Authenticate(user, password, true);
				var backup = _backups.FirstOrDefault(b => b.Item1.TimeStamp == dbb.TimeStamp);
				if (backup == null) return false;
				backup.Item1.Name = dbb.Name; backup.Item1.Description = dbb.Description; backup.Item1.RetainIndefinitely = dbb.RetainIndefinitely;
				return true;
			}
		}

		public bool DeleteBackup(DatabaseBackup dbb, string user, string password, string fixedSaltPassword)
		{
			lock (_lock) { Authenticate(user, password, true); return _backups.RemoveAll(b => b.Item1.TimeStamp == dbb.TimeStamp) > 0; }
		}

		/// <summary>Puts back the users and teams of the settings file; the backups stay.</summary>
		public bool RestoreFactoryDatabase(string user, string password, string fixedSaltPassword)
		{
			lock (_lock) { Authenticate(user, password, true); _store = _factory.Copy(); }
			Notify(N.MessageHeader.DatabaseRestore);
			return true;
		}

		// The Task forms share the operation of the same action; WCF dispatches to the sync ones.
		Task<List<User>> IAdminService.DownloadAllUsersAsync(string user, string password, string fixedSaltPassword) { return Task.Run(() => DownloadAllUsers(user, password, fixedSaltPassword)); }
		Task<List<Team>> IAdminService.DownloadAllTeamsAsync(string user, string password, string fixedSaltPassword) { return Task.Run(() => DownloadAllTeams(user, password, fixedSaltPassword)); }
		Task<User> IAdminService.UploadUserAsync(User usr, string user, string password, string fixedSaltPassword) { return Task.Run(() => UploadUser(usr, user, password, fixedSaltPassword)); }
		Task IAdminService.UpdateUserPasswordAsync(User current, string oldPassword, string newPassword, string user, string password, string fixedSaltPassword) { return Task.Run(() => UpdateUserPassword(current, oldPassword, newPassword, user, password, fixedSaltPassword)); }
		Task<Team> IAdminService.UploadTeamAsync(Team tm, string user, string password, string fixedSaltPassword) { return Task.Run(() => UploadTeam(tm, user, password, fixedSaltPassword)); }
		Task IAdminService.RemoveUserAsync(User usr, string user, string password, string fixedSaltPassword) { return Task.Run(() => RemoveUser(usr, user, password, fixedSaltPassword)); }
		Task IAdminService.RemoveTeamAsync(Team tm, string user, string password, string fixedSaltPassword) { return Task.Run(() => RemoveTeam(tm, user, password, fixedSaltPassword)); }
		Task<Settings> IAdminService.DownloadSettingsAsync(string user, string password, string fixedSaltPassword) { return Task.Run(() => DownloadSettings(user, password, fixedSaltPassword)); }
		Task IAdminService.UploadSettingsAsync(Settings s, string user, string password, string fixedSaltPassword) { return Task.Run(() => UploadSettings(s, user, password, fixedSaltPassword)); }
		Task<List<DatabaseBackup>> IAdminService.DownloadBackupInformationAsync(string user, string password, string fixedSaltPassword) { return Task.Run(() => DownloadBackupInformation(user, password, fixedSaltPassword)); }
		Task<bool> IAdminService.RestoreDatabaseAsync(DatabaseBackup dbb, bool createBackupFirst, string user, string password, string fixedSaltPassword) { return Task.Run(() => RestoreDatabase(dbb, createBackupFirst, user, password, fixedSaltPassword)); }
		Task IAdminService.CreateBackupAsync(AliasedString title, AliasedString description, string user, string password, string fixedSaltPassword) { return Task.Run(() => CreateBackup(title, description, user, password, fixedSaltPassword)); }
		Task<bool> IAdminService.UpdateBackupAsync(DatabaseBackup dbb, string user, string password, string fixedSaltPassword) { return Task.Run(() => UpdateBackup(dbb, user, password, fixedSaltPassword)); }
		Task<bool> IAdminService.DeleteBackupAsync(DatabaseBackup dbb, string user, string password, string fixedSaltPassword) { return Task.Run(() => DeleteBackup(dbb, user, password, fixedSaltPassword)); }
		Task<bool> IAdminService.RestoreFactoryDatabaseAsync(string user, string password, string fixedSaltPassword) { return Task.Run(() => RestoreFactoryDatabase(user, password, fixedSaltPassword)); }
	}
}
