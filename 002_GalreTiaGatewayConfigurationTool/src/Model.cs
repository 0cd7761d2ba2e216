using System;
using System.Threading.Tasks;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.IO;
using System.Runtime.CompilerServices;

using GalreTia.Instrumentation;
using GalreTia.MVVM;
using GalreTia.MVVM.Services.Provider;
using GalreTia.Linq;
using GalreTia.Gateway.ConfigurationTool.Model.Library;
using GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;

using L = GalreTia.Gateway.ConfigurationTool.Model.Library;

namespace GalreTia.Gateway.ConfigurationTool.Model
{
    /// <summary>
    /// This class represents the model in the MVVM pattern.
    /// </summary>
    public class Model : Notifier
    {
        private static volatile Model _instance;
        private static object _threadlock = new object();
        private static readonly string _workdir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"GalreTia\ConfigurationTool\2.8\");

        private const bool LogHasChanged = false;

        private readonly ReferenceLogger _logger;
        private Clients _clients;
        private Language _currentLanguage;
        private bool _dbBusy;
        private ObservableCollection<string> _userNames;
        private TeamsAndUsers _usersAndTeams;
        private RestorePoints _restorePoints;

        private UndoRedoEngine<Data.RestorePoints> _undoRedoRestorePoints;

        private List<AdminRef.User> _backupusers;
        private List<AdminRef.Team> _backupteams;
        private List<AdminRef.DatabaseBackup> _backuprestore;

        /// <summary>
        /// This list contains the userprofiles which do not have a valid password.
        /// </summary>
        public List<AdminRef.User> UsersWithInvalidPassword = new List<AdminRef.User>();

        private Model()
        {
            _logger = new ReferenceLogger();
            Clients = new Clients(Logger);
            Clients.PropertyChanged += Clients_PropertyChanged;
            Usernames = new ObservableCollection<string>();
            UsersAndTeams = new TeamsAndUsers() { Data = new Data.TeamsAndUsers() };
            RestorePoints = new RestorePoints() { Data = new Data.RestorePoints() };
            _backupteams = new List<AdminRef.Team>();
            _backupusers = new List<AdminRef.User>();
            _backuprestore = new List<AdminRef.DatabaseBackup>();

            UndoRedoUsersAndTeams = new UndoRedoEngine<Data.TeamsAndUsers>(UsersAndTeams);
            UndoRedoRestorePoints = new UndoRedoEngine<Data.RestorePoints>(RestorePoints);

            UsersAndTeams.PropertyChanged += (s, e) => OnPropertyChanged("UsersAndTeams");
            RestorePoints.PropertyChanged += (s, e) => OnPropertyChanged("RestorePoints");

            // The logger is created before Clients because Clients receives it. Both background
            // loads are started only after the undo engines and change handlers exist, so that
            // their SaveState calls and notifications have a target.
            if (Clients.IsOnline) { new Task(async () => await ReloadAllUsersAsync()).Start(); }
            if (Clients.IsAuthenticated) { new Task(async () => { try { await RefreshUsersAndTeams(); await RefreshRestorePoints(); } catch (Exception ex) { _logger.ErrorOrSkip(ex); } }).Start(); }
        }

        /// <summary>
        /// Singleton instance of the model.
        /// </summary>
        public static Model Instance
        {
            get
            {
                // The first null check skips the lock once the instance exists, and the second
                // null check inside the lock stops two threads from both constructing it. The
                // field is volatile so that a reader on another thread sees the fully assigned
                // reference.
                if (_instance == null)
                {
                    lock (_threadlock)
                    {
                        if (_instance == null)
                        {
                            _instance = new Model();
                        }
                    }
                }

                return _instance;
            }
        }

        /// <summary>
        /// The logger of this model.
        /// <remarks>Note that you cannot change the logger type (only it's inner stream). To
        /// change the logger type, the logger itself must be replaced.</remarks>
        /// </summary>
        public ILogger Logger { get => _logger; }

        /// <summary>
        /// The local working directory of the configuration tool.
        /// </summary>
        public static string WorkingDirectory { get => _workdir; }

        /// <summary>
        /// Change the underlying logger of this model.
        /// </summary>
        /// <param name="logger">The new logger to be used.</param>
        public void ChangeLogger(ILogger logger) => _logger.ReplaceReference(logger);

        private void LogMethod([CallerMemberName] string name = null, bool alwaysSkip = false) => _logger.InfoOrSkip("Model.cs: " + name, alwaysSkip);
        private void LogDebug(string msg) => _logger.DebugOrSkip("Model.cs: " + msg);

        private async Task ReloadAllUsersAsync()
        {
            try
            {
                LogMethod("ReloadAllUsersAsync");

                await PopulateUserNames();
                // An empty user name is filled with the first name from the server, so that
                // auto-login has a name to try. A name that is already set is kept.
                if (Clients.Credentials.UserName == "" && Usernames.Any()) { Clients.Credentials.UserName = Usernames[0]; }
                if (await Clients.AutoLoginPossibleAsync()) { await TryLoginAsync(); }
            }
            catch (Exception e) { _logger.ErrorOrSkip(e); }
        }

        /// <summary>
        /// This class can be used as a linked logger. It passes the messages to the actual logger, which can
        /// be changed at runtime.
        /// </summary>
        private class ReferenceLogger : Logger
        {
            private ILogger _loggerReference;

            public void ReplaceReference(ILogger newLogger) => _loggerReference = newLogger;

            public override void Write(LogLevel level, string message)
            {
                // Until ChangeLogger has been called there is no target, so messages are dropped
                // instead of raising an error.
                if (_loggerReference == null) { return; }

                _loggerReference.Write(level, message);
            }
        }

        /// <summary>
        /// Reference to the object with the interfaces communicating with the gateway server.
        /// </summary>
        public Clients Clients
        {
            get => _clients;
            private set {
                _clients = value;
                OnPropertyChanged("Clients");
            } 
        }

        /// <summary>
        /// The current language used by the configurationtool. The view (XAML code) binds to this
        /// property to notify it when the language changes.
        /// </summary>
        public Language CurrentLanguage
        {
            get => _currentLanguage;
            set {
                _currentLanguage = value;
                OnPropertyChanged("CurrentLanguage");
            }
        }

        /// <summary>
        /// Indicates the databases are being resetted.
        /// </summary>
        public bool ResettingDatabases
        {
            get => _dbBusy;
            set {
                _dbBusy = value;
                OnPropertyChanged("ResettingDatabases");
            }
        }

        /// <summary>
        /// Collection of the usernames from the database.
        /// </summary>
        public ObservableCollection<string> Usernames
        {
            get => _userNames;
            private set { if (_userNames != value) { _userNames = value; OnPropertyChanged("Usernames"); } }
        }

        /// <summary>
        /// Collection of teams and users of the database.
        /// </summary>
        public L.TeamsAndUsers UsersAndTeams
        {
            get => _usersAndTeams;
            private set { _usersAndTeams = value; OnPropertyChanged("UsersAndTeams"); }
        }

        /// <summary>
        /// Collection of the database backups.
        /// </summary>
        public L.RestorePoints RestorePoints
        {
            get => _restorePoints;
            private set { _restorePoints = value; OnPropertyChanged("RestorePoints"); }
        }

        /// <summary>
        /// The UndoRedo environment for administration; 
        /// </summary>
        public UndoRedoEngine<Data.TeamsAndUsers> UndoRedoUsersAndTeams { get; set; }

        /// <summary>
        /// The UndoRedo environment for backups;
        /// </summary>
        public UndoRedoEngine<Data.RestorePoints> UndoRedoRestorePoints {
            get => _undoRedoRestorePoints;
            set { _undoRedoRestorePoints = value; OnPropertyChanged("UndoRedoRestorePoints"); }
        }

        /// <summary>
        /// Clears the _userNames collection and insert the new users in the collection.
        /// </summary>
        private async Task PopulateUserNames()
        {
            LogMethod("PopulateUserNames");
            var usernames = await Clients.GetUserNamesAsync();

            // The collection is bound by the view, so it is cleared and filled on the dispatcher
            // thread and not on the thread that awaited the download. A null result leaves the
            // collection empty.
            Dispatcher.Invoke(() => {
                Usernames.Clear();
                if (usernames != null)
                {
                    for (int i = 0; i < usernames.Count; i++)
                    {
                        if (i == usernames.Count - 1) { Usernames.Add(usernames[i]); }
                        else { _userNames.Add(usernames[i]); }
                    }
                }
            });
        }

        /// <summary>
        /// Asynchronous check if login with the given username and the password in the Clients object is succesfull. If
        /// the database does not contains the username or the gateway server is not online, the login fails.
        /// </summary>
        public async Task TryLoginAsync()
        {
            LogMethod("TryLoginAsync");
            await Clients.TryLoginAsync();
        }

        /// <summary>
        /// Logout the current user and change the status in the Clients object to false.
        /// </summary>
        public async Task TryLogoutAsync()
        {
            LogMethod("TryLogoutAsync");
            await Clients.TryLogoutAsync();
        }

        /// <summary>
        /// Returns the mail address of the user <paramref name="name"/>.
        /// </summary>
        /// <param name="name">The username to look up.</param>
        /// <returns>
        /// The mail address of the user.
        /// </returns>
        public string GetUserMailAddress(string name)
        {
            LogMethod();
            return Clients.GetUserMailAddress(name);
        }

        /// <summary>
        /// Checks whether login for the user <paramref name="username"/> requires a given password.
        /// </summary>
        /// <remarks>
        /// Login for the administrator always requires a password. For all other users this depends
        /// on the authentication method selected.
        /// </remarks>
        /// <param name="username">The username to check.</param>
        /// <returns><see langword="True"/> if a password is required.</returns>
        public bool PasswordNeeded(string username)
        {
            LogMethod();
            return Clients.PasswordNeeded(username);
        }

        /// <summary>
        /// Send Mail to username with resetting instructions.
        /// </summary>
        /// <param name="username">Username.</param>
        /// <returns>Task to await.</returns>
        public async Task SetResetPasswordAsync(string username)
        {
            LogMethod();
            await Clients.SetResetPasswordAsync(username);
        }

        /// <summary>
        /// Inform the gateway it can refresh the options for the <see cref="Clients.GatewaySettings"/> and <see cref="Clients.CommunicationSettings"/> object from the
        /// database.
        /// <para/>
        /// This will overwrite all the data entered in these objects!
        /// </summary>
        public async Task RefreshGatewaySettings()
        {
            LogMethod();
            await Task.Run(RefreshGatewaySettingsCore);
        }
        private void RefreshGatewaySettingsCore()
        {
            Clients.RefreshGatewaySettings();
        }

        /// <summary>
        /// Saves the <see cref="Clients.GatewaySettings"/> and <see cref="Clients.CommunicationSettings"/> entered in the GUI to the database.
        /// <para/>
        /// If the server IP has changed, the current user is logged out first.
        /// </summary>
        public async Task SaveGatewaySettings()
        {
            LogMethod();
            // The backup settings hold the values last loaded, and comparing them with the edited
            // ones shows whether the server address changed. The logout has to come before the new
            // settings are stored, while the old server is still reachable.
            if (Clients.IsAuthenticated && Clients._backupGatewaySettings.ServerIP != Clients.GatewaySettings.ServerIP)
            {
                await Clients.TryLogoutAsync();
            }
            Clients.SetGatewaySettings(Clients.GatewaySettings);
        }

        public async Task RefreshDB()
        {
            LogMethod();
            await Task.Run(RefreshDBCore);
        }
        private void RefreshDBCore()
        {
            Clients.RefreshDB();
        }

        /// <summary>
        /// Returns <see langword="true"/> when the IP of the <see cref="Clients.GatewaySettings"/> object differs from the original object.
        /// </summary>
        public bool HasServerIPChanged()
        {
            LogMethod("HasServerIPChanged", true);
            return !Clients._backupGatewaySettings.ServerIP.Equals(Clients.GatewaySettings.ServerIP);
        }

        /// <summary>
        /// Updates the gateway settings and communications settings.
        /// </summary>
        public async Task RefreshGatewayServerSettings()
        {
            LogMethod();
            await Task.Run(RefreshGatewayServerSettingsCoreAsync);
        }
        private async Task RefreshGatewayServerSettingsCoreAsync()
        {
            await Clients.RefreshGatewayServerSettingsAsync();
        }

        /// <summary>
        /// Save the gateway settings and communications settings.
        /// </summary>
        public async Task SaveGatewayServerSettings()
        {
            LogMethod();
            await Clients.SetGatewayServerSettingsAsync();
        }

        /// <summary>
        /// Returns <see langword="true"/> when the ports of the <see cref="Clients.GatewaySettings"/> object differ from the original object.
        /// </summary>
        public bool HasPortsChanged()
        {
            LogMethod("HasPortsChanged", true);
            // The notification port is compared first, and the gateway port only when the
            // notification ports match. For example, notification ports 5000 against 5001 return
            // true without looking at the gateway ports.
            int nPortBackup = Clients._backupGatewaySettings.NotificationPort;
            int nPort = Clients.GatewaySettings.NotificationPort;
            if (nPortBackup.Equals(nPort))
            {
                return !Clients._backupGatewaySettings.GatewayPort.Equals(Clients.GatewaySettings.GatewayPort);
            }
            return true;

        }

        /// <summary>
        /// Update the users and teams objects with the users and teams in the database.
        /// </summary>
        public async Task RefreshUsersAndTeams()
        {
            LogMethod();
            // The live collections and their backup copies are cleared together, so the change
            // checks never compare against data from an earlier download.
            UsersAndTeams.Users.Clear();
            UsersAndTeams.Teams.Clear();
            _backupusers.Clear();
            _backupteams.Clear();
            var users = await Clients.DownloadAllUsersAsync();
            if (users != null)
            {
                // The backups are deep clones, taken before the downloaded lists become the live
                // data. Edits made in the view then change only the live objects, and HasChanged
                // can find them by comparing against the clones.
                for(int i = 0; i < users.Count; i++) { _backupusers.Add(users[i].Clone() as AdminRef.User); }
                UsersAndTeams.Users.Data = users;
            }
            var teams = await Clients.DownloadAllTeamsAsync();
            if (teams != null)
            {
                for (int i = 0; i < teams.Count; i++) { _backupteams.Add(teams[i].Clone() as AdminRef.Team); }
                UsersAndTeams.Teams.Data = teams;
            }
            // The freshly loaded state is recorded as the base that undo can return to.
            UndoRedoUsersAndTeams.SaveState("RefreshedUsersAndTeams");
        }

        /// <summary>
        /// Save the edited users and teams to the database. Usernames will be updated to new name if changed.
        /// </summary>
        public async Task SaveUsersAndTeams()
        {
            LogMethod();
            UsersWithInvalidPassword.Clear();

            foreach (Library.User usr in UsersAndTeams.Users)
            {
                string usrid = usr.UserName + " (" + usr.ID + ")";
                if (usr.DeleteRequested)
                {
                    LogDebug("delete " + usrid);
                    await Clients.RemoveUserAsync(usr.Data);

                    // Remove the user from all teams it is registered in.
                    IEnumerable<L.Team> teams = UsersAndTeams.Teams.Where(x => x.Members.FirstOrDefault(m => m.UserID == usr.ID) != null);
                    foreach (L.Team team in teams)
                    {
                        LogDebug("remove member " + usrid + " from team " + team.Name);
                        team.Members.Remove(team.Members.First(m => m.UserID == usr.ID));
                    }
                }
                else if (HasChanged(usr))
                {
                    try
                    {
                        LogDebug("update " + usrid);

                        // The property is assigned its own value here. Whatever its setter does
                        // runs before the upload.
                        usr.UserName = usr.UserName;

                        await Clients.UploadUserAsync(usr.Data);
                        
                        // The password is only touched when at least one password field holds
                        // text. The new password is stored only when it matches the confirmation.
                        // Administrators also need a valid mail address for it to be stored.
                        if (usr.Password.Length != 0 || usr.NewPassword.Length != 0 || usr.ConfirmedPassword.Length != 0)
                        {
                            if (usr.Data.PasswordsAreEqual && (usr.Role != UserRole.Administrator || usr.Data.HasValidMailAddress))
                            {
                                LogDebug("update password");
                                // Both passwords are salted with the user name. The old hash is built
                                // with the name last loaded, the new hash with the current name.
                                var oldname = _backupusers.FirstOrDefault(u => u.ID == usr.ID)?.UserName ?? usr.UserName;
                                var oldpass = Credentials.GetSaltedPassword(oldname, usr.Password);
                                var newpass = Credentials.GetSaltedPassword(usr.UserName, usr.NewPassword);
                                await Clients.UpdateUserPasswordAsync(usr.Data, oldpass, newpass);

                                // When the logged-in user changes their own password, the stored
                                // credentials follow, so later calls keep authenticating.
                                if (usr.UserName == Clients.Credentials.UserName) { Clients.Credentials.SecurePassword = usr.NewPassword; }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A failed upload or password update keeps the user's edited data in
                        // UsersWithInvalidPassword. After the refresh those edits are put back on
                        // the matching user instead of being replaced by the server copy.
                        LogDebug("add " + usrid + " to the list of invalid password users");
                        UsersWithInvalidPassword.Add(usr.Data);
                        _logger.ErrorOrSkip(e);
                    }
                }
            }

            var failedTeams = new List<AdminRef.Team>();
            foreach (L.Team tm in UsersAndTeams.Teams)
            {
                try
                {
                    if (tm.DeleteRequested) { await Clients.RemoveTeamAsync(tm.Data); }
                    else if (HasChanged(tm)) { await Clients.UploadTeamAsync(tm.Data); }
                }
                catch (Exception e) { failedTeams.Add(tm.Data); _logger.ErrorOrSkip(e); }
            }

            // Reloading replaces the users and teams in memory and renews the backups, so after
            // saving nothing counts as changed.
            await RefreshUsersAndTeams();

            for (int i = 0; i < UsersAndTeams.Users.Count; i++)
            {
                // Users are matched by name, because the reload creates new objects.
                var user = UsersWithInvalidPassword.FirstOrDefault(x => x.UserName == UsersAndTeams.Users[i].UserName);
                if (user != null) { UsersAndTeams.Users[i].Data = user; }
            }

            for (int i = 0; i < UsersAndTeams.Teams.Count; i++)
            {
                var team = failedTeams.FirstOrDefault(x => x.ID == UsersAndTeams.Teams[i].ID);
                if (team != null) { UsersAndTeams.Teams[i].Data = team; }
            }

            // The undo history is discarded, and the saved state becomes the only undo point.
            UndoRedoUsersAndTeams.Reset();
            UndoRedoUsersAndTeams.SaveState("SaveUsersAndTeams");
        }

        /// <summary>
        /// Returns <see langword="true"/> when any user or team has been changed.
        /// </summary>
        public bool HasUsersAndTeamsChanged()
        {
            LogMethod("HasUsersAndTeamsChanged", true);
            bool bDone = false;
            int i = 0;
            // Both loops stop at the first changed user or team.
            while (!bDone && i < UsersAndTeams.Users.Count())
            {
                bDone = HasChanged(UsersAndTeams.Users[i++]);
            }
            i = 0;
            while (!bDone && i < UsersAndTeams.Teams.Count)
            {
                bDone = HasChanged(UsersAndTeams.Teams[i++]);
            }
            return bDone;
        }

        /// <summary>
        /// Returns <see langword="true"/> when the user <paramref name="usr"/> is not yet stored in the database.
        /// </summary>
        /// <param name="usr">The user to check.</param>
        public bool IsNewUser(L.User usr)
        {
            LogMethod();
            // While the undo engine is applying a state, every object reports itself as neither
            // new nor changed.
            if (usr == null || UndoRedoUsersAndTeams.Executing) { return false; }

            return !_backupusers.Exists(u => u.ID == usr.ID);
        }

        /// <summary>
        /// Returns <see langword="true"/> when the user <paramref name="usr"/> or its team memberships have been changed.
        /// </summary>
        /// <param name="usr">The user to check.</param>
        public bool HasChanged(L.User usr)
        {
            LogMethod("HasChanged: user " + (usr == null ? "NULL" : usr.UserName), true);
            if (usr == null || UndoRedoUsersAndTeams.Executing) { return false; }

            var backupUser = _backupusers.FirstOrDefault(u => u.ID == usr.ID);
            var currentUser = UsersAndTeams.Users.FirstOrDefault(u => u.ID == usr.ID);
            if (currentUser == null) { return false; }

            // A user that has no backup was created locally, so it counts as changed.
            if (backupUser == null) { return true; }

            bool bEqual = backupUser.Equals(currentUser.Data);
            if (!bEqual) { return true; }

            int i = 0;
            while (bEqual && i < UsersAndTeams.Teams.Count)
            {
                L.Team team = UsersAndTeams.Teams[i++];
                var member = team.Members.FirstOrDefault(m => m.UserID == currentUser.ID);
                var backupTeam = _backupteams.FirstOrDefault(t => t.ID == team.ID);
                // The membership counts as different when exactly one of the two, backup or
                // current, is a member of the team. It also counts as different when both are
                // members but the member data differ. When neither is a member, the user counts as
                // unchanged for that team.
                var backupMember = backupTeam?.Members.FirstOrDefault(m => m.UserID == backupUser.ID);

                if (backupMember != null && member != null) { bEqual = backupMember.Equals(member.Data); }
                else if ((backupMember == null) ^ (member == null)) { bEqual = false; }
            }
            return !bEqual;
        }

        /// <summary>
        /// Returns <see langword="true"/> when the team <paramref name="tm"/> has been changed.
        /// </summary>
        /// <param name="tm">The team to check.</param>
        public bool HasChanged(L.Team tm)
        {
            LogMethod("HasChanged: team " + (tm == null ? "NULL" : tm.Name), true);
            if (tm == null || UndoRedoUsersAndTeams.Executing) { return false; }

            var backupTeam = _backupteams.FirstOrDefault(t => t.ID == tm.ID);
            var currentTeam = UsersAndTeams.Teams.FirstOrDefault(t => t.ID == tm.ID);
            // An object that is no longer in the live list reports no change. Deletions are
            // handled through DeleteRequested instead.
            if (currentTeam == null) { return false; }

            if (backupTeam == null) { return true; }

            return !backupTeam.Equals(currentTeam.Data);
        }

        /// <summary>
        /// Updates the backup records.
        /// </summary>
        public async Task RefreshRestorePoints()
        {
            LogMethod();
            RestorePoints.Backups.Clear();
            _backuprestore.Clear();
            var backups = await Clients.DownloadBackupInformationAsync();
            if (backups != null)
            {
                for (int i = 0; i < backups.Count; i++) { _backuprestore.Add(backups[i].Clone() as AdminRef.DatabaseBackup); }
                RestorePoints.Backups.Data = backups;
            }
        }

        /// <summary>
        /// Creates a new backup file.
        /// </summary>
        public async Task CreateRestorePointAsync(L.DatabaseBackup backup)
        {
            LogMethod();
            await Clients.CreateBackupAsync(backup.Data);
            await RefreshRestorePoints();

            UndoRedoRestorePoints.Reset();
        }

        /// <summary>
        /// Save the backup changes to the database.
        /// </summary>
        public async Task SaveRestorePoints()
        {
            LogMethod();
            foreach (var backup in RestorePoints.Backups)
            {
                if (backup.DeleteRequested) { await Clients.DeleteBackupAsync(backup.Data); }
                else if (HasChanged(backup)) { await Clients.UpdateBackupAsync(backup.Data); }
            }
            await RefreshRestorePoints();

            // The saved state is recorded and then the history is reset, so the next edit starts
            // from a clean history.
            UndoRedoRestorePoints.SaveState("SaveRestorePoints");
            UndoRedoRestorePoints.Reset();
        }

        /// <summary>
        /// Restores the database with the given backup using the <see cref="Clients"/> object.
        /// <para/>
        /// This methods changes the database of the active user, so this user needs to be
        /// relogged in.
        /// </summary>
        /// <param name="backup">The selected restore point to be restored.</param>
        public async Task RestoreDatabaseAsync(L.DatabaseBackup backup)
        {
            LogMethod();
            // The user name is captured before the restore, because the restored database may no
            // longer contain that user.
            var currenUserName = Clients.Credentials.UserName;
            var password = Clients.Credentials.SecurePassword;

            await Clients.RestoreDatabaseAsync(backup.Data);

            await RefreshUsersAndTeams();
            await RefreshRestorePoints();
            await PopulateUserNames();
            // The user is logged out after the lists are reloaded, so that Usernames reflects the
            // restored database before a name is chosen for the new login.
            await TryLogoutAsync();
            // The sign-out clears the credentials; the same user signs in again with them.
            Clients.Credentials.UserName = currenUserName;
            Clients.Credentials.SecurePassword = password;

            // May we still exist?
            bool canLogin = Usernames.Any(x => x == currenUserName);
            // If the previous user is gone, the first user in the restored database is used
            // instead. When no users remain, no login is attempted.
            if (!canLogin && Usernames.Any())
            {
                Clients.Credentials.UserName = Usernames[0];
                canLogin = true;
            }
            if (canLogin)
            {
                await TryLoginAsync();
            }

            // Both histories are reset because their states point to data that the restore has
            // replaced.
            UndoRedoUsersAndTeams.Reset();
            UndoRedoRestorePoints.Reset();
        }

        /// <summary>
        /// Returns true when there are changes in the object with database restore points.
        /// </summary>
        public bool HasRestorePointsChanged()
        {
            LogMethod("HasRestorePointsChanged", true);
            bool bDone = false;
            int i = 0;
            while (!bDone && i < RestorePoints.Backups.Count())
            {
                bDone = HasChanged(RestorePoints.Backups[i++]);
            }
            return bDone;
        }

        /// <summary>
        /// Returns <see langword="true"/> when the object with the restore point <paramref name="dbu"/> has been changed.
        /// </summary>
        public bool HasChanged(L.DatabaseBackup dbu)
        {
            LogMethod("HasChanged: database backup", true);
            // With no backups, or no live backups, nothing counts as changed.
            if (dbu is null || _backuprestore.IsEmpty() || RestorePoints.Backups.IsEmpty() || UndoRedoRestorePoints.Executing) { return false; }

            // Backups are matched by TimeStamp, which serves as their key in this comparison.
            var backup = _backuprestore.FirstOrDefault(t => t.TimeStamp == dbu.TimeStamp);
            var dxxup = RestorePoints.Backups.FirstOrDefault(t => t.TimeStamp == dbu.TimeStamp);
            if (dxxup == null) { return false; }

            if (backup == null) { return true; }

            var bEqual = backup.Equals(dxxup.Data);
            return !bEqual;
        }

        /// <summary>
        /// Returns <see langword="true"/> when the object with the restore point <paramref name="restorePts"/> has been changed.
        /// </summary>
        public bool HasChanged(L.RestorePoints restorePts)
        {
            LogMethod("HasChanged: restore points", true);
            // The live backup data are compared with the backup list using Equals, so the result
            // depends on how the Data type implements equality.
            return !restorePts.Data.Equals(_backuprestore);
        }

        /// <summary>
        /// Resets database to factory default.
        /// </summary>
        public async Task ResetFactoryDatabase()
        {
            LogMethod();
            await Clients.ResetFactoryDatabaseAsync();
        }

        #region ClientsEventHandlers

        private void Clients_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            LogMethod();
            switch (e.PropertyName)
            {
                // A fresh Task is started because the refresh is async and the event handler
                // cannot await it. Clients_PropertyChanged repeats this work whenever IsOnline
                // later turns true, so the constructor covers only the state at start-up.
                case "IsOnline": { if (Clients.IsOnline) { new Task(async () => await ReloadAllUsersAsync()).Start(); } } break;
                // After login the users, teams and backups are loaded one after another. A failure
                // here is caught and logged inside the task.
                case "IsAuthenticated": { if (Clients.IsAuthenticated) { new Task(async () => { try { await RefreshUsersAndTeams(); await RefreshRestorePoints(); } catch (Exception ex) { _logger.ErrorOrSkip(ex); } }).Start(); } } break;
                default: break;
            }
        }

        #endregion
    }
}
