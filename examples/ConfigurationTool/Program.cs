// The configuration tool as its view drives it: the stand-ins of the gateway server and of the local
// gateway are started, the view-models are created and their commands run, and where no view-model
// exists (users, teams, backups) the model's page API is called. Each job prints what came back.
using System;
using System.Linq;
using System.Security;
using System.Threading;
using System.Threading.Tasks;
using GalreTia.Gateway.ConfigurationTool.Model;
using GalreTia.Gateway.ConfigurationTool.ViewModel;
using GalreTia.MVVM;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using L = GalreTia.Gateway.ConfigurationTool.Model.Library;

/// <summary>The tool's log on the console: warnings and errors.</summary>
class ConsoleLog : GalreTia.Instrumentation.Logger
{
	/// <summary>
	/// Only Warn and above reach the console, and only the first line of each message, so
	/// multi-line texts stay on one line.
	/// </summary>
	public override void Write(GalreTia.Instrumentation.LogLevel level, string message)
	{
		if (level >= GalreTia.Instrumentation.LogLevel.Warn) Console.WriteLine("  [log " + level + "] " + message.Split('\n')[0]);
	}
}

static class Program
{
	const int LocalGatewayPort = 47521, GatewayPort = 47522, NotificationPort = 47523;

	/// <summary>
	/// Polls every 100 ms until done holds or the deadline passes, then checks once more, so a
	/// condition that turns true at the last moment still counts. Otherwise it throws
	/// TimeoutException naming what was awaited, which ends Main unless the call runs inside Run.
	/// </summary>
	static void Wait(Func<bool> done, string what, int seconds = 20)
	{
		var end = DateTime.Now.AddSeconds(seconds);
		while (!done() && DateTime.Now < end) Thread.Sleep(100);
		if (!done()) throw new TimeoutException("Waited in vain for: " + what);
	}

	/// <summary>
	/// Copies the text one character at a time into a new SecureString, the type the model's
	/// password properties take.
	/// </summary>
	static SecureString Secure(string text)
	{
		var s = new SecureString();
		foreach (char c in text) s.AppendChar(c);
		return s;
	}

	/// <summary>
	/// Prints a failed job's exception type and message instead of rethrowing, so the following
	/// jobs still run.
	/// </summary>
	static void Run(string job, Action action)
	{
		try { action(); }
		catch (Exception e) { Console.WriteLine("  " + job + ": " + e.GetType().Name + ": " + e.Message); }
	}

	static void Users(Model model, string title)
	{
		Console.WriteLine("  " + title + ": " + string.Join(", ", model.UsersAndTeams.Users.Select(u => u.UserName + " (" + u.Role + ")")));
		// Members are named by looking up UserID in the current user list; an ID that matches no
		// user prints an empty name before the role.
		Console.WriteLine("  teams: " + string.Join(", ", model.UsersAndTeams.Teams.Select(t => t.Name + "[" + string.Join(" ", t.Members.Select(m => model.UsersAndTeams.Users.FirstOrDefault(u => u.ID == m.UserID)?.UserName + ":" + m.Role)) + "]")));
	}

	static void Backups(Model model)
	{
		// " kept" is added for a backup with RetainIndefinitely set.
		Console.WriteLine("  backups: " + string.Join(", ", model.RestorePoints.Backups.Select(b => b.Name.Default + " '" + b.Description.Default + "' " + b.BackupType + (b.RetainIndefinitely ? " kept" : ""))));
	}

	/// <summary>What the sign-in page's password box and button do.</summary>
	static void SignIn(SignInVM signIn, string password)
	{
		// The password is set before the command runs, as the page's password box would set it.
		signIn.Model.Clients.Credentials.SecurePassword = Secure(password);
		signIn.LoginCommand.Execute(null);
		// The cast requires LoginCommand to be an AsyncRelayCommand<bool>. The wait ends when the
		// sign-in task finishes, whether it succeeded or failed, so callers read the outcome from
		// IsAuthenticated and LoginException.
		Wait(() => ((AsyncRelayCommand<bool>)signIn.LoginCommand).Execution.Task.IsCompleted, "the sign-in");
	}

	static void Main()
	{
		// Mono's configuration system can't load one section from two threads at once: it is read here first.
		System.Configuration.ConfigurationManager.GetSection("system.runtime.serialization/dataContractSerializer");
		var localGateway = new GatewayStub.GatewayService(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Gateway.xml"));
		localGateway.Start(LocalGatewayPort);
		var server = new GatewayServerStub.GatewayServer(System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GatewayServer.xml"));
		server.Start(GatewayPort, NotificationPort);
		Console.WriteLine("stand-ins: local gateway on " + LocalGatewayPort + ", gateway server on " + GatewayPort + "/" + NotificationPort);

		Console.WriteLine("start: the sign-in page");
		// Set before SignInVM is created, so warnings raised while it starts already go to
		// ConsoleLog.
		Model.Instance.ChangeLogger(new ConsoleLog());
		var signIn = new SignInVM();
		var model = signIn.Model;
		// Nothing below works until the local gateway reports running.
		Wait(() => model.Clients.IsRunning, "the local gateway");
		Console.WriteLine("  local gateway running: {0}; its server settings: {1}:{2}/{3}; gateway server online: {4}",
			model.Clients.IsRunning, model.Clients.GatewaySettings.ServerIP, model.Clients.GatewaySettings.GatewayPort, model.Clients.GatewaySettings.NotificationPort, model.Clients.IsOnline);

		Console.WriteLine("job: local gateway and server settings");
		GatewayServerVM serverPage = null;
		// If constructing the page throws, Run leaves serverPage null and the settings are saved
		// through the model instead.
		Run("Gateway Server page", () => serverPage = new GatewayServerVM());
		model.Clients.GatewaySettings.GatewayPort = GatewayPort;
		model.Clients.GatewaySettings.NotificationPort = NotificationPort;
		Console.WriteLine("  ports changed: " + model.HasPortsChanged());
		// The page's save command is used when it exists and can execute. The fallback saves the
		// gateway settings first, then the server settings, and blocks until both finish.
		if (serverPage != null && serverPage.SaveCommand.CanExecute(null)) serverPage.SaveCommand.Execute(null);
		else Task.Run(async () => { await model.SaveGatewaySettings(); await model.SaveGatewayServerSettings(); }).Wait();
		// Reloads the saved settings, then waits up to 20 seconds each for the server connection
		// and for the administrators' names.
		model.RefreshGatewaySettings().Wait();
		Wait(() => model.Clients.IsOnline, "the gateway server");
		Wait(() => model.Usernames.Count > 0, "the administrators' names");
		Console.WriteLine("  local gateway now points at {0}:{1}/{2}; online: {3}; server's ports: {4}/{5}",
			model.Clients.GatewaySettings.ServerIP, model.Clients.GatewaySettings.GatewayPort, model.Clients.GatewaySettings.NotificationPort, model.Clients.IsOnline,
			model.Clients.GatewayServerSettings.TcpPortGateway, model.Clients.GatewayServerSettings.TcpPortNotification);

		Console.WriteLine("job: administrator sign-in");
		// Waits until both administrators are listed and the selected one has a mail address.
		Wait(() => signIn.SelectedUserHasMailAddress && model.Usernames.Count == 2, "the two administrators of the server's file");
		Console.WriteLine("  administrators: " + string.Join(", ", model.Usernames) + "; selected " + signIn.SelectedUser + ", password needed: " + signIn.PasswordBoxVisible);
		// A wrong password throws nothing here; the result is read from IsAuthenticated and
		// LoginException.
		SignIn(signIn, "wrong");
		Console.WriteLine("  wrong password: signed in {0}, error: {1}", model.Clients.IsAuthenticated, signIn.LoginException?.Message);
		SignIn(signIn, "admin-pw");
		// Both lists must be non-empty before they are printed.
		Wait(() => model.UsersAndTeams.Users.Count > 0 && model.UsersAndTeams.Teams.Count > 0, "the users and teams");
		Thread.Sleep(1000);
		Console.WriteLine("  right password: signed in {0}, sign-in page visible {1}", model.Clients.IsAuthenticated, signIn.Visible);
		Users(model, "users");

		Console.WriteLine("job: users and teams (edit, undo, save)");
		var undo = model.UndoRedoUsersAndTeams;
		model.UsersAndTeams.Users.First(u => u.UserName == "carol").Department = "Fire";
		// SaveState comes after the edit, so that edit is the step ExecuteUndo and ExecuteRedo
		// move across.
		undo.SaveState("carol's department");
		Console.WriteLine("  carol moved to Fire: changed {0}, can undo {1}", model.HasUsersAndTeamsChanged(), undo.CanUndo);
		undo.ExecuteUndo();
		Console.WriteLine("  after undo: carol in {0}, changed {1}", model.UsersAndTeams.Users.First(u => u.UserName == "carol").Department, model.HasUsersAndTeamsChanged());
		undo.ExecuteRedo();
		Console.WriteLine("  after redo: carol in {0}", model.UsersAndTeams.Users.First(u => u.UserName == "carol").Department);
		// frank gets a fresh Guid, which the team membership added below refers to through UserID.
		var frank = new L.User { Data = new AdminRef.User { ID = Guid.NewGuid(), UserName = "frank", Email = "frank@example.com", Department = "Design", Role = AdminRef.UserRole.Contributor, Background = new AdminRef.Color() } };
		frank.NewPassword = Secure("frank-pw");
		frank.ConfirmedPassword = Secure("frank-pw");
		model.UsersAndTeams.Users.Add(frank);
		model.UsersAndTeams.Teams.First(t => t.Name == "Structures").Members.Add(new L.TeamMember { Data = new AdminRef.TeamMember { UserID = frank.ID, Role = AdminRef.TeamMemberRole.Contributor } });
		// dave is only flagged; the deletion goes through with SaveUsersAndTeams.
		model.UsersAndTeams.Users.First(u => u.UserName == "dave").DeleteRequested = true;
		Console.WriteLine("  frank added (new {0}), dave marked for deletion", model.IsNewUser(frank));
		model.SaveUsersAndTeams().Wait();
		Users(model, "saved and reloaded");
		Console.WriteLine("  changed after saving: {0}; frank's password stored: {1}", model.HasUsersAndTeamsChanged(), !server.PasswordNeeded("frank") ? "no" : "yes");
		var erik = model.UsersAndTeams.Users.First(u => u.UserName == "erik");
		// Password holds the old password, here a wrong one, while NewPassword and
		// ConfirmedPassword agree, so only the old one can be refused.
		erik.Password = Secure("not-eriks");
		erik.NewPassword = Secure("erik-new");
		erik.ConfirmedPassword = Secure("erik-new");
		model.SaveUsersAndTeams().Wait();
		Console.WriteLine("  erik's password with a wrong old one: refused for " + string.Join(", ", model.UsersWithInvalidPassword.Select(u => u.UserName)));
		// erik is looked up again from the current list rather than reusing the earlier reference,
		// since the save reloads the lists.
		model.UsersAndTeams.Users.First(u => u.UserName == "erik").Password = Secure("erik-pw");
		model.SaveUsersAndTeams().Wait();
		Console.WriteLine("  with the right old one: refused for [{0}]", string.Join(", ", model.UsersWithInvalidPassword.Select(u => u.UserName)));

		Console.WriteLine("job: backups (create, edit, delete, restore, factory reset)");
		// A restore point with only a name and a default description set.
		model.CreateRestorePointAsync(new L.DatabaseBackup { Data = new AdminRef.DatabaseBackup { Name = new GalreTia.GARNONIX.General.AliasedString { Default = "With frank" }, Description = new GalreTia.GARNONIX.General.AliasedString { Default = "after the first edits" } } }).Wait();
		Backups(model);
		// First takes the list's first entry as the new backup. The edits below count as changes
		// until SaveRestorePoints.
		var backup = model.RestorePoints.Backups.First();
		backup.Description.Default = "frank and carol in Structures";
		backup.RetainIndefinitely = true;
		Console.WriteLine("  edited: changed " + model.HasRestorePointsChanged());
		model.SaveRestorePoints().Wait();
		Backups(model);
		// frank is removed after the backup was taken, so the user lists before and after
		// restoring "With frank" differ by him.
		model.UsersAndTeams.Users.First(u => u.UserName == "frank").DeleteRequested = true;
		model.SaveUsersAndTeams().Wait();
		Users(model, "frank removed");
		// A failed restore is printed by Run, and the state is printed anyway.
		Run("restore", () => model.RestoreDatabaseAsync(model.RestorePoints.Backups.First(b => b.Name.Default == "With frank")).Wait());
		Console.WriteLine("  restored; signed in {0}, sign-in page visible {1}", model.Clients.IsAuthenticated, signIn.Visible);
		// Waits for the users to be loaded again before printing them.
		Wait(() => model.UsersAndTeams.Users.Count > 0, "the users");
		Thread.Sleep(1000);
		Users(model, "restored users");
		Backups(model);
		// First throws InvalidOperationException, outside Run, when no backup has type
		// BeforeRestore.
		model.RestorePoints.Backups.First(b => b.BackupType == AdminRef.DatabaseBackupType.BeforeRestore).DeleteRequested = true;
		model.SaveRestorePoints().Wait();
		Backups(model);
		model.ResetFactoryDatabase().Wait();
		// Reloads users and teams so the printed list comes from the reset database.
		model.RefreshUsersAndTeams().Wait();
		Users(model, "factory reset, users");

		Console.WriteLine("job: service control (services, log folders, console)");
		// Each page is constructed inside Run, so a failing one is printed and skipped.
		Run("Gateway page", () => new GatewayVM());
		Run("Gateway Server page", () => new GatewayServerVM());
		// Only CanExecute of the start command is read; the service is not started here.
		Run("service watch", () => { var svc = new ServiceVM("GatewayServer", "GalreTia.Gateway.Server"); Console.WriteLine("  start possible: " + svc.StartCommand.CanExecute(null)); });

		Console.WriteLine("job: sign-out and password reset");
		model.TryLogoutAsync().Wait();
		Console.WriteLine("  signed out: signed in {0}, sign-in page visible {1}", model.Clients.IsAuthenticated, signIn.Visible);
		Wait(() => model.Clients.IsOnline, "the gateway server");
		Thread.Sleep(1000); // back online, the page reloads the names and selects the first
		// Picks erik for the reset; ConfirmResetPasswordString is read after this selection.
		signIn.SelectedUser = "erik";
		Console.WriteLine("  " + signIn.ConfirmResetPasswordString);
		signIn.ResetPasswordCommand.Execute(null);
		Wait(() => server.Outbox.Count > 0, "the mail");
		Console.WriteLine("  mail to {0}: {1}", server.Outbox[0].Item1, server.Outbox[0].Item2);
		// The mailed password is taken as the last space-separated word of the text.
		SignIn(signIn, server.Outbox[0].Item2.Split(' ').Last());
		Console.WriteLine("  {0} with the mailed password: signed in {1}", model.Clients.Credentials.UserName, model.Clients.IsAuthenticated);

		server.Stop();
		localGateway.Stop();
		// Environment.Exit ends the process with code 0 without waiting for foreground threads
		// still running.
		Environment.Exit(0);
	}
}
