/*
 * Backs the Gateway Server settings page. The constructor builds a DatabaseVM and a ServiceVM for
 * the gateway server service, and copies that service's controller into a static field. It has the
 * model refresh the server settings at start when the service is stopped, and again each time its
 * status becomes Stopped. Commands open the system-profile service log folder, granting the
 * current user access on the parent GalreTia folder through GatewayVM's helpers; open the console
 * log folder; start the server executable as a console process; and save ports to XML and then to
 * the database. The other properties return localized strings.
 */
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.GatewayServer;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;
using GalreTia.Instrumentation;
using GalreTia.MVVM;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;
using System.Threading.Tasks;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    public class GatewayServerVM : ViewModelBase
    {
        #region Constructor
        /// <summary>
        /// ServiceControl must be assigned before its Controller is read. The static
        /// GatewayServerServiceController is overwritten by every new instance, so it holds the
        /// controller of the last one built.
        /// </summary>
        public GatewayServerVM()
        {
            DatabaseViewModel = new DatabaseVM();
            ServiceControl = new ServiceVM("GatewayServer", "GalreTia.Gateway.Server");
            GatewayServerServiceController = ServiceControl.Controller;

            // Initial read of the database and xml in a separate thread
            if (ServiceControl.Status == State.Stopped)
                RefreshGatewayServerSettings();

            // Reread Gateway Server xml settings when the service changes status to Stopped
            ServiceControl.PropertyChanged += (s, e) => {
                // The handler sees every property change of the ServiceVM, so it filters on Status
                // and reacts only when the new value is Stopped. For example, Running to Stopped
                // triggers a refresh, while Stopped to Running does not.
                if (e.PropertyName == nameof(ServiceControl.Status) && ServiceControl.Status == State.Stopped)
                {   // Refresh the Gateway Server settings
                    RefreshGatewayServerSettings();
                }
            };

            // LanguageChanged comes from the base class; forwarding it lets the ServiceVM update
            // its own texts.
            this.LanguageChanged += (s, e) =>
            {
                ServiceControl.UpdateLanguage();
            };
        }
        #endregion

        #region Methods

        private ServiceVM _svc;
        /// <summary>
        /// The getter is protected while the setter is public, so other code can replace the
        /// ServiceVM but only this class and derived ones can read it. Each set raises
        /// PropertyChanged even if the value is unchanged.
        /// </summary>
        public ServiceVM ServiceControl
        {
            protected get
            {
                return _svc;
            }
            set
            {
                _svc = value;
                this.OnPropertyChanged(nameof(ServiceControl));
            }
        }
        internal static ServiceController GatewayServerServiceController;

        #region Title

        public string Title => GatewayServer.Title;
        #endregion

        #region database
        private DatabaseVM _databaseViewModel;
        public DatabaseVM DatabaseViewModel
        {
            get => _databaseViewModel;
            private set
            {
                _databaseViewModel = value;
                this.OnPropertyChanged(nameof(DatabaseViewModel));
            }
        }
        #endregion

        #region _gatewayServerExePath

        // Path to the executable
        private static readonly string _gatewayServerExePath = GatewayPath + @"Gateway Server\GalreTia.Gateway.Server.exe";
        #endregion

        #region Service Log files

        private RelayCommand _opensvclogcmd;
        /// <summary>
        /// Resolves to the local app data folder of the system profile plus the version, e.g.
        /// System32\config\systemprofile\AppData\Local\GalreTia\Gateway Server\2.8 with the current
        /// assemblyVersionString.
        /// </summary>
        private static readonly string ServiceLogFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\config\systemprofile\AppData\Local\GalreTia\Gateway Server\" + GatewayVM.assemblyVersionString;
        public RelayCommand OpenServiceLogFilesCmd
        {
            get
            {
                if (_opensvclogcmd == null)
                {
                    _opensvclogcmd = new RelayCommand((object p) =>
                    {
                        // Disable FSR, needed for 32-bit processes to find a file in System32 folder
                        IntPtr ptr = new IntPtr();
                        // Tracks whether disabling succeeded, so the finally block reverts
                        // redirection only when it was actually turned off. ptr carries the old
                        // state into the revert call.
                        bool redirectionDisabled = false;
                        try
                        {
                            // Redirection is reverted in the finally block once the command has run.
                            redirectionDisabled = Wow64DisableWow64FsRedirection(ref ptr);

                            ProcessStartInfo extexplorer = new ProcessStartInfo(ServiceLogFilesPath);

                            extexplorer.UseShellExecute = true;
                            extexplorer.ErrorDialog = true;
                            // CreateDirectory also creates any missing parents, so the GalreTia
                            // folder exists before its access rules are read below.
                            if (!System.IO.Directory.Exists(extexplorer.FileName))
                            {
                                // Create directory
                                System.IO.Directory.CreateDirectory(ServiceLogFilesPath);
                            }
                            // First check if file permissions to folder needs to be set
                            FileSystemAccessRule filesystemAccessRule = GatewayVM.GetFileSystemAccessRule(GatewayVM._galreTiaPath);
                            // Access is granted on the parent GalreTia folder, not the version
                            // folder, so the inheriting rule covers every product and version
                            // under it. Adding the rule needs rights to change the folder's
                            // security.
                            if (filesystemAccessRule == null)
                            {   // Add permissions
                                GatewayVM.AddAccessRule(GatewayVM._galreTiaPath);
                            }

                            Process.Start(extexplorer);

                        }
                        catch (Exception ex)
                        {
                            // Every exception from these steps, including access-control errors,
                            // is handed to the model's logger and not rethrown, so the command
                            // fails quietly for the caller.
                            this.Model.Logger.ErrorOrSkip(ex);
                        }
                        finally
                        {
                            if (redirectionDisabled)
                                Wow64RevertWow64FsRedirection(ptr);
                        }

                    }, (object p) => true
                    );
                }
                return _opensvclogcmd;
            }
        }
        #endregion

        #region Console Log files
        private RelayCommand _openconsolelogcmd;
        /// <summary>
        /// Per-user path of the current account, e.g. ...\AppData\Local\GalreTia\Gateway
        /// Server\2.8. Unlike the service path it lies outside System32, so no redirection handling
        /// or permission change is done.
        /// </summary>
        private static readonly string ConsoleLogFilesPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\GalreTia\Gateway Server\" + GatewayVM.assemblyVersionString;
        public RelayCommand OpenConsoleLogFilesCmd
        {
            get
            {
                if (_openconsolelogcmd == null)
                {
                    _openconsolelogcmd = new RelayCommand((p) =>
                    {

                        // The folder is created when missing so that starting it as a path has
                        // something to open.
                        if (!System.IO.Directory.Exists(ConsoleLogFilesPath))
                        {   // Create directory
                            System.IO.Directory.CreateDirectory(ConsoleLogFilesPath);
                        }
                        Process.Start(ConsoleLogFilesPath);
                    }, (p) => true
                    );
                }
                return _openconsolelogcmd;
            }
        }
        #endregion

        #region Start console

        private RelayCommand _startconsolesvc;
        public RelayCommand StartConsoleServiceCmd
        {
            get
            {
                if (_startconsolesvc == null)
                {
                    _startconsolesvc = new RelayCommand((p) =>
                    {
                        // The check is repeated at execution time because a server process may
                        // have started, or the file vanished, since the UI last queried
                        // CanExecute.
                        bool ServiceCanStart = CanConsoleServiceStart();
                        if (ServiceCanStart)
                        {
                            Process.Start(_gatewayServerExePath);
                        }
                    }, (p) => CanConsoleServiceStart()
                    );

                }
                return _startconsolesvc;
            }
        }


        /// <summary>
        /// Returns false while any process named GalreTia.Gateway.Server is running; otherwise it
        /// returns true only if the executable exists at _gatewayServerExePath. It also serves as
        /// the start command's CanExecute.
        /// </summary>
        private bool CanConsoleServiceStart()
        {
            Process[] ConsoleGatewayProcesses = Process.GetProcessesByName("GalreTia.Gateway.Server");
            if (ConsoleGatewayProcesses.Length > 0) return false;
            return System.IO.File.Exists(_gatewayServerExePath) == true ? true : false;

        }
        #endregion


        #region SaveCommand
        private IAsyncCommand _svcmd;

        public IAsyncCommand SaveCommand
        {
            get
            {
                if (_svcmd == null)
                {   // Save
                    // Writes the XML settings first and the database second, awaiting each; if the
                    // first throws, the database is not written. The command is enabled only while
                    // the model's clients run and HasPortsChanged reports a change.
                    _svcmd = new AsyncRelayCommand<bool>(
                        async (p, ct) =>
                        {
                            // Save new port numbers to xml file
                            await this.Model.SaveGatewaySettings();

                            // Save new port numbers to database
                            await this.Model.SaveGatewayServerSettings();

                            return true;
                        },
                        (p) =>
                        {
                            return this.Model.Clients.IsRunning && this.Model.HasPortsChanged();
                        });
                }
                return _svcmd;
            }
        }
        #endregion

        #region Refresh Gateway Server settings from xml and database
        /// <summary>
        /// Wraps the model's async refresh in a Task&lt;Task&gt; and starts it on the thread pool
        /// without awaiting, so the constructor and the status handler return at once. The outer
        /// task finishes at the inner method's first await, not when the refresh completes.
        /// </summary>
        private void RefreshGatewayServerSettings()
        {
            // Get info from xml and database
            Task refreshTask = new Task<Task>(async () =>
            {
                // Read Gateway Server port numbers from XML and Database in a separate thread
                await this.Model.RefreshGatewayServerSettings();

            });
            refreshTask.Start();
        }
        #endregion

        #region language
        /// <summary>
        /// Each getter reads the resource string in the current language at call time, so bindings
        /// pick up a new language when they re-read it.
        /// </summary>
        public string ServiceHost => Services.ServiceHost;
        public string Service => Services.Service;
        public string StopService => Services.StopService;
        public string StartService => Services.StartService;
        public string StartConsole => GatewayServer.StartConsole;
        public string Running => Services.Running;
        public string Stopped => Services.Stopped;
        public string Logfiles => GatewayServer.Logfiles;
        public string NotificationPort => GatewayServer.NotificationPort;
        public string GatewayPort => GatewayServer.GatewayPort;
        public string ManageUsers => GatewayServer.ManageUsers;
        public string GatewayNotRunning => GatewayServer.GatewayNotRunning;
        public string GatewayNotLocal => GatewayServer.NotLocalhost;
        public string SettingsString => GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin.Admin.Settings;

        #endregion

        /// <summary>
        /// kernel32 WOW64 calls used by OpenServiceLogFilesCmd. Disabling affects the calling
        /// thread until it is reverted with the value written to ptr.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);

        #endregion
    }

}
