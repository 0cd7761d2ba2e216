/*
 * Tracks one Windows service and a console process with a given name, and exposes their combined
 * run state, start and stop commands, and localized host choices for binding. A single static
 * timer ticks every half second, and the Refresh handler that each instance adds in its
 * constructor polls the service controller and the process list to update Status. When the service
 * is not installed, the controller is dropped, both commands stay disabled, and the console
 * process alone decides between Running and Stopped. UpdateLanguage refills the host list on the
 * dispatcher and re-raises change notices so localized texts are read again.
 */
using GalreTia.MVVM;
using GalreTia.MVVM.Services;
using System.ServiceProcess;
using System.Timers;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq;
using System.Management;
using GalreTia.Gateway.ConfigurationTool.ViewModel.Languages.Services;

namespace GalreTia.Gateway.ConfigurationTool.ViewModel {
    public class ServiceVM : Notifier {
        /// <summary>
        /// One timer is shared by every instance, so all ServiceVM objects refresh on the same
        /// tick.
        /// </summary>
        static Timer _tmr;
        ServiceController _sc;
        ObservableCollection<ServiceHost> _serviceHosts;
        ServiceHost _selectedhost;
        internal ServiceController Controller { get { return _sc; } }
        RelayCommand _startcmd;
        RelayCommand _stopcmd;
        bool _isvalid;
        string _processName;
        State _state;

        public ObservableCollection<ServiceHost> ServiceHosts {
            get { return _serviceHosts; }
            set {
                _serviceHosts = value;
                OnPropertyChanged();
            }
        }
        public ServiceHost SelectedHost {
            get { return _selectedhost; }
            set {
                _selectedhost = value;
                OnPropertyChanged();
            }
        }

        public string Name { get { return _isvalid ? _sc.DisplayName : ""; } }
        public State Status {
            get { return _state; }
            private set {
                if(value != _state) {
                    _state = value;
                    OnPropertyChanged();
                }
            }
        }

        /// <summary>
        /// Starts the shared 500 ms tick before any instance exists. System.Timers.Timer raises
        /// Elapsed on a thread-pool thread, so Refresh runs off the UI thread.
        /// </summary>
        static ServiceVM() {
            _tmr = new Timer();
            _tmr.Interval = 500;
            _tmr.Start();
        }

        public ServiceVM(string serviceName, string processName = null) {
            ServiceHosts = new ObservableCollection<ServiceHost>();
            RefreshServiceHosts();
            // The hosts are filled first, so the default WindowsService selection is already in
            // the list.
            SelectedHost = ServiceHost.WindowsService;
            _processName = processName;
            _sc = new ServiceController(serviceName);
            // Reading Status on a controller for an absent service throws, so the controller is
            // replaced by null, and later code checks _isvalid or _sc before using it.
            _isvalid = DoesServiceExist(serviceName);
            if (!_isvalid) { _sc = null; }
            // Each instance adds its own handler to the shared timer, so every constructed
            // instance is polled on every tick.
            _tmr.Elapsed += (s, e) => {
                Refresh();
            };
        }

        public RelayCommand StartCommand {
            get {
                if(_startcmd == null) {
                    // The command is enabled only for an existing service that is fully Stopped,
                    // so while the service is in a pending state such as StartPending, both
                    // commands are disabled.
                    _startcmd = new RelayCommand(p => {
                        if (_sc.Status != ServiceControllerStatus.Running) { _sc.Start(); }
                        StopCommand.RaiseCanExecuteChanged();
                    }, p => _isvalid && _sc.Status == ServiceControllerStatus.Stopped);
                }
                return _startcmd;
            }
        }

        public RelayCommand StopCommand {
            get {
                if (_stopcmd == null) {
                    _stopcmd = new RelayCommand(p => {
                        if (_sc.Status != ServiceControllerStatus.Stopped) { _sc.Stop(); }
                        StartCommand.RaiseCanExecuteChanged();
                    }, p => _isvalid && _sc.Status == ServiceControllerStatus.Running);
                }
                return _stopcmd;
            }
        }

        /// <summary>
        /// True when some process with the configured name is not hosting a Windows service, which
        /// means it runs as a console app. Each read scans processes and runs one WMI query per
        /// candidate until the first match.
        /// </summary>
        public bool IsConsoleAppRunning {
            get {
                Process p = null;
                Process[] pr = Process.GetProcessesByName(_processName);
                if (pr != null) { p = pr.FirstOrDefault(x => !IsService(x.Id)); }
                return p != null;
            }
        }

        public static bool IsService(int pId) {
            // Queries WMI for Win32_Service entries whose ProcessId equals pId; any result means
            // that process hosts a service.
            using (ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_Service WHERE ProcessId =\"" + pId + "\"")) { return searcher.Get().Count > 0; }
        }

        bool DoesServiceExist(string serviceName) {
            var services = ServiceController.GetServices();
            // The match is an exact, case-sensitive comparison on ServiceName, not on DisplayName.
            var match = services.FirstOrDefault(s => s.ServiceName == serviceName);
            return match != null;
        }

        /// <summary>
        /// The collection is refilled on the dispatcher thread so that its change events arrive on
        /// the UI thread. The two notices make bindings re-read the localized descriptions of
        /// SelectedHost and Status.
        /// </summary>
        public void UpdateLanguage() {
            MVVM.Services.Provider.Dispatcher.Invoke(new System.Action(() => {
                RefreshServiceHosts();
            }));
            OnPropertyChanged(nameof(SelectedHost));
            OnPropertyChanged(nameof(Status));
        }

        void Refresh() {
            if (_sc != null) {
                // ServiceController caches its Status until Refresh is called, so without this
                // call the polled value would never change.
                _sc.Refresh();
                // A service that is not running still counts as Running while a console instance
                // is up. A Stopped service with a console process gives Running, StartPending with
                // no console gives StartPending, and a Running service gives Running without
                // scanning processes.
                Status = _sc.Status != System.ServiceProcess.ServiceControllerStatus.Running ? IsConsoleAppRunning ? State.Running : _sc.Status.ToState() : _sc.Status.ToState();
            } else {
                Status = IsConsoleAppRunning ?
                    State.Running :
                    State.Stopped;
            }
        }

        void RefreshServiceHosts() {
            // Clearing the list and adding the same values again raises collection events, so
            // bound views receive fresh items and redraw their localized descriptions.
            var values = System.Enum.GetValues(typeof(ServiceHost)) as ServiceHost[];
            ServiceHosts.Clear();
            for (int i = 0; i < values.Count(); i++) {
                ServiceHosts.Add(values[i]);
            }
        }

        #region Languages

        public string StartString { get { return Services.Start; } }

        public string StopString { get { return Services.Stop; } }

        #endregion Languages
    }
}
