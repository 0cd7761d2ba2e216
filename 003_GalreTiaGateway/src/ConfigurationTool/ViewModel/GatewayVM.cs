/*
 * Backs the Gateway settings page and hosts helpers shared with GatewayServerVM. The constructor
 * builds a ServiceVM for the gateway service, publishes its controller in a static field, and
 * keeps IPAdressChanged in step with the model whenever the clients report an address change. That
 * flag gates the save command, which writes the gateway settings and clears it. Other commands
 * open the service and console log folders and start the gateway executable as a console process.
 * Static members supply the version folder name and the GalreTia system-profile folder, and read,
 * add or remove the current user's access rule on a directory.
 */
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Gateway;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.GatewayServer;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;
using GalreTia.Instrumentation;
using GalreTia.MVVM;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.AccessControl;
using System.Security.Principal;
using System.ServiceProcess;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel
{
    public class GatewayVM : ViewModelBase
    {
        #region Constructor
        /// <summary>
        /// The address handler ignores the event's own flag and sets IPAdressChanged from
        /// HasServerIPChanged each time, so the flag can go back to false without a save.
        /// </summary>
        public GatewayVM()
        {
            ServiceControl = new ServiceVM("Gateway", "GalreTia.Gateway");
            GatewayServiceController = ServiceControl.Controller;
            this.LanguageChanged += (s, e) =>
            {
                ServiceControl.UpdateLanguage();
            };

            // Update when Client ip address changed
            this.Model.Clients.IPAdressChanged += (s, hasChanged) => IPAdressChanged = this.Model.HasServerIPChanged();
        }

        #endregion

        private ServiceVM _svc;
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
        /// <summary>
        /// Static, so other classes see the controller of the last constructed GatewayVM.
        /// </summary>
        internal static ServiceController GatewayServiceController;

        #region Title
        public string Title => Languages.Gateway.Gateway.Title;
        #endregion

        #region Working Directory
        /// <summary>
        /// Roaming app data of the current user plus GalreTia\Gateway\, ending in a separator.
        /// </summary>
        private static readonly string _workdir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"GalreTia\Gateway\");
        public static string WorkingDirectory => _workdir;
        #endregion

        #region _gatewayExePath
        /// <summary>
        /// Version folder name appended to every log path in both view models, e.g.
        /// ...\GalreTia\Gateway\2.8 and ...\GalreTia\Gateway Server\2.8.
        /// </summary>
        internal static readonly string assemblyVersionString = "2.8";

        // Path to the executable
        private static readonly string _gatewayExePath = GatewayPath + @"Gateway\GalreTia.Gateway.exe";
        #endregion

        #region IPAdressChanged
        private bool _ipAdressChanged;
        /// <summary>
        /// Set by the client address handler and cleared after a successful save; together with
        /// Clients.IsRunning it decides whether SaveCommand can run. Setting raises PropertyChanged
        /// every time, even for an unchanged value.
        /// </summary>
        public bool IPAdressChanged
        {
            get => _ipAdressChanged;
            set
            {
                _ipAdressChanged = value;
                this.OnPropertyChanged(nameof(IPAdressChanged));
            }
        }
        #endregion
        #region Service Log files
        private RelayCommand _opensvclogcmd;

        /// <summary>
        /// Parent folder of each product's system-profile log folder; its ACL is what the log
        /// commands read and extend.
        /// </summary>
        internal static readonly string _galreTiaPath = Environment.GetFolderPath(Environment.SpecialFolder.System) + @"\config\systemprofile\AppData\Local\GalreTia";
        /// <summary>
        /// Same location as _galreTiaPath with Gateway and the version appended, built with
        /// Path.Combine, e.g. ...\systemprofile\AppData\Local\GalreTia\Gateway\2.8.
        /// </summary>
        private static readonly string ServiceLogFilesPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), @"config\systemprofile\AppData\Local\GalreTia\Gateway\" + GatewayVM.assemblyVersionString);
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
                        // Only true when disabling succeeded, so the finally block never reverts a
                        // redirection state it did not change.
                        bool fsrDisabled = false;
                        try
                        {
                            // Redirection is disabled for the calling thread and reverted when
                            // done.
                            fsrDisabled = Wow64DisableWow64FsRedirection(ref ptr);

                            ProcessStartInfo extexplorer = new ProcessStartInfo(ServiceLogFilesPath);

                            extexplorer.UseShellExecute = true;
                            extexplorer.ErrorDialog = true;
                            // CreateDirectory builds missing parents too, so _galreTiaPath exists
                            // before GetFileSystemAccessRule reads its ACL.
                            if (!System.IO.Directory.Exists(extexplorer.FileName))
                            {
                                // Create directory
                                System.IO.Directory.CreateDirectory(ServiceLogFilesPath);
                            }
                            // First check if file permissions to folder needs to be set
                            FileSystemAccessRule filesystemAccessRule = GetFileSystemAccessRule(GatewayVM._galreTiaPath);
                            // A null result means no rule names the current user directly, so a
                            // full-control rule is added. An existing rule of any rights or type
                            // counts as enough.
                            if (filesystemAccessRule == null)
                            {   // Add permissions
                                GatewayVM.AddAccessRule(GatewayVM._galreTiaPath);
                            }

                            Process.Start(extexplorer);

                        }
                        catch (Exception ex)
                        {
                            // Failures in creating the folder, changing its ACL or opening it are
                            // logged through the model's logger and not rethrown.
                            this.Model.Logger.ErrorOrSkip(ex);
                        }
                        finally
                        {
                            if (fsrDisabled)
                            {
                                Wow64RevertWow64FsRedirection(ptr);
                            }
                        }

                    }, (object p) => true
                    );
                }
                return _opensvclogcmd;
            }
        }

        /// <summary>
        /// Gets the FileSystemAccessRule of users current user account
        /// otherwise, not present returns null
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <returns></returns>
        internal static FileSystemAccessRule GetFileSystemAccessRule(string directoryPath)
        {
            FileSystemAccessRule filesystemAccessRule = null;
            System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(directoryPath);
            // GetAccessControl reads the folder's security descriptor, so the folder must already
            // exist.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            // Enumerate currently existing access rules.
            // GetAccessRules arguments... (includeExplicit, includeInherited, targetType);
            AuthorizationRuleCollection authorizationRuleCollection = dSecurity.GetAccessRules(true, true, typeof(NTAccount));
            int i = 0;
            bool found = false;
            AuthorizationRule authorizationRule;
            string DomainUser = Environment.UserDomainName + "\\" + Environment.UserName;
            while (!found && (i < authorizationRuleCollection.Count))
            {
                authorizationRule = authorizationRuleCollection[i];
                if (authorizationRule.IdentityReference.Value.Equals(DomainUser, StringComparison.CurrentCultureIgnoreCase))
                {   // Access rule found
                    found = true;
                    filesystemAccessRule = (FileSystemAccessRule)authorizationRule;
                }
                i++;
            }
            return filesystemAccessRule;
        }

        /// <summary>
        /// Adds access rule
        /// </summary>
        /// <param name="directoryPath"></param>
        internal static void AddAccessRule(string directoryPath)
        {
            System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(directoryPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            string DomainUser = Environment.UserDomainName + "\\" + Environment.UserName;
            // Grants the current user full control, inherited by files and subfolders
            // (ObjectInherit | ContainerInherit) with no propagation limits. Nothing changes on
            // disk until SetAccessControl writes the modified descriptor back.
            dSecurity.AddAccessRule(new FileSystemAccessRule(DomainUser, FileSystemRights.FullControl, InheritanceFlags.ObjectInherit | InheritanceFlags.ContainerInherit, PropagationFlags.None, AccessControlType.Allow));
            dInfo.SetAccessControl(dSecurity);
        }

        /// <summary>
        /// Removes specific access rule
        /// </summary>
        /// <param name="directoryPath"></param>
        /// <param name="filesystemAccessRule"></param>
        internal static void RemoveSpecificAccessRule(string directoryPath, FileSystemAccessRule filesystemAccessRule)
        {
            System.IO.DirectoryInfo dInfo = new System.IO.DirectoryInfo(directoryPath);
            DirectorySecurity dSecurity = dInfo.GetAccessControl();
            // Protects the ACL from inheritance and, with preserveInheritance false, drops the
            // inherited rules before the explicit rule is removed. Only the explicit rules, minus
            // this one, remain.
            dSecurity.SetAccessRuleProtection(true, false);
            dSecurity.RemoveAccessRuleSpecific(filesystemAccessRule);
            dInfo.SetAccessControl(dSecurity);
        }
        #endregion


        #region Console Log files
        private RelayCommand _openconsolelogcmd;
        /// <summary>
        /// Per-user local app data path, e.g. ...\AppData\Local\GalreTia\Gateway\2.8; it is opened
        /// without redirection or ACL handling.
        /// </summary>
        private static readonly string ConsoleLogFilesPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"GalreTia\Gateway\" + GatewayVM.assemblyVersionString);
        public RelayCommand OpenConsoleLogFilesCmd
        {
            get
            {
                if (_openconsolelogcmd == null)
                {
                    _openconsolelogcmd = new RelayCommand((p) =>
                    {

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
                        // CanConsoleServiceStart is checked again at execution because a process
                        // may have started since CanExecute last ran.
                        bool ServiceCanStart = CanConsoleServiceStart();
                        if (ServiceCanStart)
                        {
                            Process.Start(_gatewayExePath);
                        }
                    }, (p) => CanConsoleServiceStart()
                    );
                }
                return _startconsolesvc;
            }
        }


        private bool CanConsoleServiceStart()
        {
            // Any process named GalreTia.Gateway, console or service, blocks starting a second
            // one.
            Process[] ConsoleGatewayProcesses = Process.GetProcessesByName("GalreTia.Gateway");
            if (ConsoleGatewayProcesses.Length > 0) return false;
            // With no such process running, starting is allowed only if the gateway executable
            // exists at _gatewayExePath.
            return System.IO.File.Exists(_gatewayExePath) == true ? true : false;
        }
        #endregion


        #region SaveCommand

        private AsyncRelayCommand<bool> _svcmd;

        public AsyncRelayCommand<bool> SaveCommand
        {
            get
            {
                if (_svcmd == null)
                {   // Save
                    // Saves only the gateway settings, then clears IPAdressChanged so the command
                    // stays disabled until the next address change; if saving throws, the flag
                    // stays set. CanExecute also needs the model's clients to be running.
                    _svcmd = new AsyncRelayCommand<bool>(
                        async (p, ct) =>
                        {
                            await this.Model.SaveGatewaySettings();
                            IPAdressChanged = false;
                            return true;
                        },
                        (p) => { return this.Model.Clients.IsRunning && IPAdressChanged; });
                }
                return _svcmd;
            }
        }

        #endregion


        #region language
        /// <summary>
        /// Each getter returns the resource string of the current language when read.
        /// </summary>
        public string ServiceHost => Services.ServiceHost;
        public string Service => Services.Service;
        public string StopService => Services.StopService;
        public string StartService => Services.StartService;
        public string StartConsole => Languages.Gateway.Gateway.StartConsole;
        public string Logfiles => Languages.Gateway.Gateway.Logfiles;
        public string ServerAddress => GatewayServer.ServerAddress;
        public string SettingsString => GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Admin.Admin.Settings;

        #endregion

        #region InteropServices

        /// <summary>
        /// kernel32 WOW64 calls. Disabling applies to the calling thread, and the value written to
        /// ptr must be passed to the revert call.
        /// </summary>
        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        private static extern bool Wow64DisableWow64FsRedirection(ref IntPtr ptr);

        [DllImport("kernel32.dll", SetLastError = true, CallingConvention = CallingConvention.Winapi)]
        private static extern bool Wow64RevertWow64FsRedirection(IntPtr ptr);

        #endregion
    }
}
