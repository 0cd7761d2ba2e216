/*
 * These classes give typed access to the tool's localized texts, one class per resource file. Each
 * class owns one ResourceManager over the embedded resource named by its full name. Each property
 * looks up the key equal to its own name in that class's Culture. Each class keeps its own static
 * Culture, so setting one class's Culture leaves the others unchanged. Texts are looked up on
 * every read, so a read after a culture change returns the new text.
 */
using System.Globalization;
using System.Resources;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services
{
	/// <summary>The texts of Languages/Services.resx.</summary>
	public class Services
	{
		/// <summary>
		/// The base name must match the embedded resource's manifest name. If neither it nor a
		/// fallback exists, the first lookup throws MissingManifestResourceException. The manager
		/// is created once per class.
		/// </summary>
		public static ResourceManager ResourceManager { get; } = new ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services", typeof(Services).Assembly);
		/// <summary>
		/// While this is null, ResourceManager looks texts up in the thread's current UI culture. A
		/// culture without the key falls back to the neutral resources.
		/// </summary>
		public static CultureInfo Culture { get; set; }
		/// <summary>
		/// nameof keeps the key equal to the property name, so renaming a property requires
		/// renaming the resx entry too. A key missing from every resource set gives null, not an
		/// exception.
		/// </summary>
		public static string Console => ResourceManager.GetString(nameof(Console), Culture);
		public static string WindowsService => ResourceManager.GetString(nameof(WindowsService), Culture);
		public static string Running => ResourceManager.GetString(nameof(Running), Culture);
		public static string ContinuePending => ResourceManager.GetString(nameof(ContinuePending), Culture);
		public static string PausePending => ResourceManager.GetString(nameof(PausePending), Culture);
		public static string Paused => ResourceManager.GetString(nameof(Paused), Culture);
		public static string StartPending => ResourceManager.GetString(nameof(StartPending), Culture);
		public static string StopPending => ResourceManager.GetString(nameof(StopPending), Culture);
		public static string Stopped => ResourceManager.GetString(nameof(Stopped), Culture);
		public static string ServiceHost => ResourceManager.GetString(nameof(ServiceHost), Culture);
		public static string Service => ResourceManager.GetString(nameof(Service), Culture);
		public static string StopService => ResourceManager.GetString(nameof(StopService), Culture);
		public static string StartService => ResourceManager.GetString(nameof(StartService), Culture);
		public static string Start => ResourceManager.GetString(nameof(Start), Culture);
		public static string Stop => ResourceManager.GetString(nameof(Stop), Culture);
	}
}

namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.GatewayServer
{
	/// <summary>The texts of Languages/GatewayServer.resx.</summary>
	public class GatewayServer
	{
		/// <summary>
		/// This manager reads a different resource file from Gateway below. Title, StartConsole and
		/// Logfiles can therefore carry different texts in the two classes under the same keys.
		/// </summary>
		public static ResourceManager ResourceManager { get; } = new ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.GatewayServer", typeof(GatewayServer).Assembly);
		public static CultureInfo Culture { get; set; }
		public static string Title => ResourceManager.GetString(nameof(Title), Culture);
		public static string StartConsole => ResourceManager.GetString(nameof(StartConsole), Culture);
		public static string Logfiles => ResourceManager.GetString(nameof(Logfiles), Culture);
		public static string NotificationPort => ResourceManager.GetString(nameof(NotificationPort), Culture);
		public static string GatewayPort => ResourceManager.GetString(nameof(GatewayPort), Culture);
		public static string ManageUsers => ResourceManager.GetString(nameof(ManageUsers), Culture);
		public static string GatewayNotRunning => ResourceManager.GetString(nameof(GatewayNotRunning), Culture);
		public static string NotLocalhost => ResourceManager.GetString(nameof(NotLocalhost), Culture);
		public static string ServerAddress => ResourceManager.GetString(nameof(ServerAddress), Culture);
	}
}

namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Gateway
{
	/// <summary>The texts of Languages/Gateway.resx.</summary>
	public class Gateway
	{
		/// <summary>
		/// Gateway has its own ResourceManager and Culture, so setting GatewayServer.Culture does
		/// not change these texts.
		/// </summary>
		public static ResourceManager ResourceManager { get; } = new ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Gateway", typeof(Gateway).Assembly);
		public static CultureInfo Culture { get; set; }
		public static string Title => ResourceManager.GetString(nameof(Title), Culture);
		public static string StartConsole => ResourceManager.GetString(nameof(StartConsole), Culture);
		public static string Logfiles => ResourceManager.GetString(nameof(Logfiles), Culture);
	}
}

namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin
{
	/// <summary>The texts of Languages/Admin.resx.</summary>
	public class Admin
	{
		/// <summary>
		/// Admin has a single key. Any new text for it needs both a property here and an entry in
		/// Admin.resx.
		/// </summary>
		public static ResourceManager ResourceManager { get; } = new ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin", typeof(Admin).Assembly);
		public static CultureInfo Culture { get; set; }
		public static string Settings => ResourceManager.GetString(nameof(Settings), Culture);
	}
}

namespace GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login
{
	/// <summary>The texts of Languages/Login.resx.</summary>
	public class Login
	{
		/// <summary>
		/// Login reads its texts in Login.Culture. If only the other classes' cultures are set, the
		/// sign-in texts stay in the UI culture.
		/// </summary>
		public static ResourceManager ResourceManager { get; } = new ResourceManager("GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Login", typeof(Login).Assembly);
		public static CultureInfo Culture { get; set; }
		public static string SignIn => ResourceManager.GetString(nameof(SignIn), Culture);
		public static string SignInText => ResourceManager.GetString(nameof(SignInText), Culture);
		public static string Next => ResourceManager.GetString(nameof(Next), Culture);
		public static string Cancel => ResourceManager.GetString(nameof(Cancel), Culture);
		public static string ForgotPassword => ResourceManager.GetString(nameof(ForgotPassword), Culture);
		public static string ConfirmResetPassword => ResourceManager.GetString(nameof(ConfirmResetPassword), Culture);
		public static string PasswordSent => ResourceManager.GetString(nameof(PasswordSent), Culture);
	}
}
