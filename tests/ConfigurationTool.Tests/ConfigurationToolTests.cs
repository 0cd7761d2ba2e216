using System;
using System.Linq;
using System.Security;
using System.Threading;
using GalreTia.GARNONIX.General;
using GalreTia.Gateway.ConfigurationTool.Model;
using GalreTia.Gateway.ConfigurationTool.ViewModel;
using GalreTia.MVVM;
using Xunit;
using AdminRef = GalreTia.Gateway.ConfigurationTool.Model.AdminRef;
using L = GalreTia.Gateway.ConfigurationTool.Model.Library;

/// <summary>
/// The stand-ins and the tool (one Model per process), pointed at the gateway server as a user does:
/// the local gateway's server ports are set and saved through the tool.
/// </summary>
public class ToolFixture : IDisposable
{
	/// <summary>
	/// The two named endpoint ports and the notification port are static, so one set of ports
	/// serves the whole run.
	/// </summary>
	private static readonly System.Collections.Generic.Dictionary<string, int> Ports = FreePorts.PointEndpoints();
	public static readonly int LocalGatewayPort = Ports["netPipeServer"], GatewayPort = Ports["netPipeAdmin"], NotificationPort = FreePorts.Get();
	public readonly GatewayStub.GatewayService LocalGateway = new GatewayStub.GatewayService("Gateway.xml");
	public readonly GatewayServerStub.GatewayServer Server = new GatewayServerStub.GatewayServer("GatewayServer.xml");
	public readonly SignInVM SignIn;
	public Model Model { get { return SignIn.Model; } }

	public ToolFixture()
	{
		System.Configuration.ConfigurationManager.GetSection("system.runtime.serialization/dataContractSerializer");
		// Both services must be listening before SignInVM is built, because the model then
		// connects and the wait below needs IsRunning.
		LocalGateway.Start(LocalGatewayPort);
		Server.Start(GatewayPort, NotificationPort);
		SignIn = new SignInVM();
		Wait(() => Model.Clients.IsRunning);
		// The ports are set through the model's settings and saved to both services, the same way
		// a user does it; the final wait also needs the user list loaded.
		Model.Clients.GatewaySettings.GatewayPort = GatewayPort;
		Model.Clients.GatewaySettings.NotificationPort = NotificationPort;
		Model.SaveGatewaySettings().Wait();
		Model.SaveGatewayServerSettings().Wait();
		Model.RefreshGatewaySettings().Wait();
		Wait(() => Model.Clients.IsOnline && Model.Usernames.Count > 0);
		Thread.Sleep(1000);
	}

	/// <summary>
	/// Polls every 100 ms until done is true or 20 seconds have passed. It then checks done once
	/// more, so a condition met just at the limit passes and a real timeout fails the test with
	/// "timed out".
	/// </summary>
	public static void Wait(Func<bool> done)
	{
		var end = DateTime.Now.AddSeconds(20);
		while (!done() && DateTime.Now < end) Thread.Sleep(100);
		Assert.True(done(), "timed out");
	}

	public static SecureString Secure(string text)
	{
		// Copies the text into a new SecureString one character at a time; empty text gives an
		// empty SecureString.
		var s = new SecureString();
		foreach (char c in text) s.AppendChar(c);
		return s;
	}

	/// <summary>What the sign-in page does with a name and a password.</summary>
	public bool TrySignIn(string user, string password)
	{
		Wait(() => Model.Clients.IsOnline);
		SignIn.SelectedUser = user;
		Model.Clients.Credentials.SecurePassword = Secure(password);
		SignIn.LoginCommand.Execute(null);
		// LoginCommand is cast to AsyncRelayCommand<bool> so its Execution task can be awaited.
		// The result is read from IsAuthenticated, not from the task.
		Wait(() => ((AsyncRelayCommand<bool>)SignIn.LoginCommand).Execution.Task.IsCompleted);
		return Model.Clients.IsAuthenticated;
	}

	/// <summary>Signed in as admin with the users, teams and backups loaded.</summary>
	public void SignedIn()
	{
		// Returns at once when admin is already signed in. Any other signed-in user is logged out
		// first, so the sign-in starts from the page.
		if (Model.Clients.IsAuthenticated && Model.Clients.Credentials.UserName == "admin") return;
		if (Model.Clients.IsAuthenticated) Model.TryLogoutAsync().Wait();
		Assert.True(TrySignIn("admin", "admin-pw"));
		Wait(() => Model.UsersAndTeams.Users.Count > 0 && Model.UsersAndTeams.Teams.Count > 0);
		Thread.Sleep(1000);
	}

	public L.User NewUser(string name, string password)
	{
		// Each new user gets a fresh Guid and an email of name plus "@example.com", with the new
		// and confirmed passwords equal. The user exists only in the model's list until
		// SaveUsersAndTeams runs.
		var user = new L.User { Data = new AdminRef.User { ID = Guid.NewGuid(), UserName = name, Email = name + "@example.com", Role = AdminRef.UserRole.Contributor, Background = new AdminRef.Color() } };
		user.NewPassword = Secure(password);
		user.ConfirmedPassword = Secure(password);
		Model.UsersAndTeams.Users.Add(user);
		return user;
	}

	/// <summary>
	/// Returns null when no user has that name, which the tests use to check that a deletion took
	/// effect.
	/// </summary>
	public L.User User(string name) { return Model.UsersAndTeams.Users.FirstOrDefault(u => u.UserName == name); }

	public void Dispose()
	{
		// Stops the services in the reverse order of starting them.
		Server.Stop();
		LocalGateway.Stop();
	}
}

public class ConfigurationToolTests : IClassFixture<ToolFixture>
{
	private readonly ToolFixture _f;

	public ConfigurationToolTests(ToolFixture f) { _f = f; }

	[Fact]
	public void Settings_PointTheLocalGatewayAndTheToolAtTheServer()
	{
		var stored = _f.LocalGateway.GetGatewayServerSettings();
		Assert.Equal(new[] { ToolFixture.GatewayPort, ToolFixture.NotificationPort }, new[] { stored.GatewayPort, stored.NotificationPort });
		Assert.True(_f.Model.Clients.IsOnline);
		Assert.Equal(ToolFixture.NotificationPort, _f.Model.Clients.GatewayServerSettings.TcpPortNotification);
		// HasPortsChanged compares the current settings with the ones saved in the fixture, so
		// changing a port makes it true; the port is then set back so later tests see an unchanged
		// model.
		Assert.False(_f.Model.HasPortsChanged());
		_f.Model.Clients.GatewaySettings.GatewayPort = 1;
		Assert.True(_f.Model.HasPortsChanged());
		_f.Model.Clients.GatewaySettings.GatewayPort = ToolFixture.GatewayPort;
	}

	[Fact]
	public void SignIn_NeedsTheStoredPassword_AndSignOutShowsThePageAgain()
	{
		// A previous test may have left a session open, so the test signs out first to reach the
		// sign-in page.
		if (_f.Model.Clients.IsAuthenticated) _f.Model.TryLogoutAsync().Wait();
		Assert.False(_f.TrySignIn("admin", "wrong"));
		Assert.NotNull(_f.SignIn.LoginException);
		Assert.True(_f.TrySignIn("admin", "admin-pw"));
		Assert.False(_f.SignIn.Visible);
		_f.Model.TryLogoutAsync().Wait();
		Assert.False(_f.Model.Clients.IsAuthenticated);
		Assert.True(_f.SignIn.Visible);
	}

	[Fact]
	public void ResetPassword_MailsANewPasswordThatSignsIn()
	{
		if (_f.Model.Clients.IsAuthenticated) _f.Model.TryLogoutAsync().Wait();
		ToolFixture.Wait(() => _f.Model.Clients.IsOnline);
		Thread.Sleep(1000);
		_f.SignIn.SelectedUser = "erik";
		_f.SignIn.ResetPasswordCommand.Execute(null);
		ToolFixture.Wait(() => _f.Server.Outbox.Any(m => m.Item1 == "erik@example.com"));
		Assert.Null(_f.SignIn.LoginException);
		// Outbox entries pair an address (Item1) with the mail text (Item2); the last
		// space-separated word of the newest mail is taken as the password.
		Assert.True(_f.TrySignIn("erik", _f.Server.Outbox.Last().Item2.Split(' ').Last()));
	}

	[Fact]
	public void UsersAndTeams_EditsAreSaved()
	{
		_f.SignedIn();
		var gina = _f.NewUser("gina", "gina-pw");
		// The membership refers to gina by her ID before she is saved, so adding her and joining
		// the team go to the server in one save.
		_f.Model.UsersAndTeams.Teams.First(t => t.Name == "Fire").Members.Add(new L.TeamMember { Data = new AdminRef.TeamMember { UserID = gina.ID, Role = AdminRef.TeamMemberRole.Subscriber } });
		_f.User("carol").Department = "Fire";
		_f.Model.SaveUsersAndTeams().Wait();
		Assert.Equal("Fire", _f.User("carol").Department);
		Assert.Contains(_f.Model.UsersAndTeams.Teams.First(t => t.Name == "Fire").Members, m => m.UserID == gina.ID);
		Assert.True(_f.Server.PasswordNeeded("gina"));
		// After a save the model matches what was loaded, so nothing counts as changed.
		Assert.False(_f.Model.HasUsersAndTeamsChanged());
		// DeleteRequested only marks the user; the next save removes her, and the asserts show her
		// team memberships go too.
		_f.User("gina").DeleteRequested = true;
		_f.Model.SaveUsersAndTeams().Wait();
		Assert.Null(_f.User("gina"));
		Assert.DoesNotContain(_f.Model.UsersAndTeams.Teams.SelectMany(t => t.Members), m => m.UserID == gina.ID);
	}

	[Fact]
	public void Backups_CreateEditDeleteRestoreAndFactoryReset()
	{
		_f.SignedIn();
		_f.Model.CreateRestorePointAsync(new L.DatabaseBackup { Data = new AdminRef.DatabaseBackup { Name = new AliasedString { Default = "t1" } } }).Wait();
		var backup = _f.Model.RestorePoints.Backups.Single(b => b.Name.Default == "t1");
		backup.Description.Default = "edited";
		// Editing a backup's description counts as a change until SaveRestorePoints stores it.
		Assert.True(_f.Model.HasRestorePointsChanged());
		_f.Model.SaveRestorePoints().Wait();
		Assert.Equal("edited", _f.Model.RestorePoints.Backups.Single(b => b.Name.Default == "t1").Description.Default);
		Assert.False(_f.Model.HasRestorePointsChanged());

		_f.NewUser("hank", "hank-pw");
		_f.Model.SaveUsersAndTeams().Wait();
		// hank was saved after t1 was taken, so restoring t1 removes him while admin stays signed
		// in.
		_f.Model.RestoreDatabaseAsync(_f.Model.RestorePoints.Backups.Single(b => b.Name.Default == "t1")).Wait();
		Assert.True(_f.Model.Clients.IsAuthenticated && _f.Model.Clients.Credentials.UserName == "admin");
		// The sign-in refreshes the lists in the background, as at start.
		Thread.Sleep(1000);
		Assert.Null(_f.User("hank"));
		// Single fails the test unless the restore left exactly one BeforeRestore backup; it is
		// then deleted.
		var before = _f.Model.RestorePoints.Backups.Single(b => b.BackupType == AdminRef.DatabaseBackupType.BeforeRestore);
		before.DeleteRequested = true;
		_f.Model.SaveRestorePoints().Wait();
		Assert.DoesNotContain(_f.Model.RestorePoints.Backups, b => b.BackupType == AdminRef.DatabaseBackupType.BeforeRestore);

		_f.User("carol").Department = "Elsewhere";
		_f.Model.SaveUsersAndTeams().Wait();
		_f.Model.ResetFactoryDatabase().Wait();
		// The factory reset does not reload the model's lists, so a refresh is needed before
		// carol's department reads "Design" again.
		_f.Model.RefreshUsersAndTeams().Wait();
		Assert.Equal("Design", _f.User("carol").Department);
	}

	[Fact]
	public void ChangedDetection_FollowsTeamMembership_AndUndoReturnsToTheLoadedState()
	{
		_f.SignedIn();
		// Refreshing drops edits left by earlier tests, so change detection starts from false.
		_f.Model.RefreshUsersAndTeams().Wait();
		Assert.False(_f.Model.HasUsersAndTeamsChanged());
		var structures = _f.Model.UsersAndTeams.Teams.First(t => t.Name == "Structures");
		structures.Members.Add(new L.TeamMember { Data = new AdminRef.TeamMember { UserID = _f.User("erik").ID, Role = AdminRef.TeamMemberRole.Subscriber } });
		// Adding erik to a team counts as a change to erik himself, while dave, who was not
		// touched, stays unchanged.
		Assert.True(_f.Model.HasChanged(_f.User("erik")));
		Assert.False(_f.Model.HasChanged(_f.User("dave")));
		_f.Model.UndoRedoUsersAndTeams.SaveState("erik joins");
		_f.Model.UndoRedoUsersAndTeams.ExecuteUndo();
		Assert.False(_f.Model.HasUsersAndTeamsChanged());
		_f.Model.UndoRedoUsersAndTeams.ExecuteRedo();
		Assert.True(_f.Model.HasChanged(_f.Model.UsersAndTeams.Teams.First(t => t.Name == "Structures")));
		// The last undo leaves the shared model as loaded, for the tests that follow.
		_f.Model.UndoRedoUsersAndTeams.ExecuteUndo();
	}

	[Fact]
	public void WrongOldPassword_KeepsTheUsersEditsForAnotherTry()
	{
		_f.SignedIn();
		_f.NewUser("ivy", "ivy-pw");
		_f.Model.SaveUsersAndTeams().Wait();
		var ivy = _f.User("ivy");
		ivy.Password = ToolFixture.Secure("not-ivys");
		ivy.NewPassword = ToolFixture.Secure("ivy-new");
		ivy.ConfirmedPassword = ToolFixture.Secure("ivy-new");
		_f.Model.SaveUsersAndTeams().Wait();
		// A wrong old password puts ivy in UsersWithInvalidPassword and keeps her edits pending,
		// so the user can try again.
		Assert.Equal(new[] { "ivy" }, _f.Model.UsersWithInvalidPassword.Select(u => u.UserName));
		Assert.True(_f.Model.HasChanged(_f.User("ivy")));
		_f.User("ivy").DeleteRequested = true;
		_f.Model.SaveUsersAndTeams().Wait();
	}

	[Fact]
	public void RenameWithPasswordChange_TakesTheOldPasswordUnderTheOldName()
	{
		_f.SignedIn();
		_f.NewUser("jack", "jack-pw");
		_f.Model.SaveUsersAndTeams().Wait();
		var jack = _f.User("jack");
		jack.UserName = "jake";
		jack.Password = ToolFixture.Secure("jack-pw");
		jack.NewPassword = ToolFixture.Secure("jake-pw");
		jack.ConfirmedPassword = ToolFixture.Secure("jake-pw");
		_f.Model.SaveUsersAndTeams().Wait();
		// The refused names are copied before the cleanup save. The assert comes after jake is
		// deleted, so a failure still leaves no user behind.
		var refused = _f.Model.UsersWithInvalidPassword.Select(u => u.UserName).ToList();
		_f.User("jake").DeleteRequested = true;
		_f.Model.SaveUsersAndTeams().Wait();
		Assert.Empty(refused);
	}
}
