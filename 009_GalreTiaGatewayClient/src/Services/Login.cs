using GalreTia.Instrumentation;
using GalreTia.WCF;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.ServiceModel;
using System.Text;
using System.Threading.Tasks;
using GalreTia.Gateway.Client.LoginRef;

namespace GalreTia.Gateway.Client.Services
{
    /// <summary>
    /// Callbacks arrive on WCF threads rather than the UI thread and may run concurrently, so
    /// property-changed and other events raised from them reach subscribers off the UI thread.
    /// </summary>
    [CallbackBehavior(UseSynchronizationContext = false, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public sealed class Login :
        GalreTia.MVVM.Notifier,
        ILoginServiceCallback
    {
        #region construction

        private readonly ILogger _logger;
        private DuplexClientProxy<LoginServiceClient, ILoginService> _loginProxy;

        private bool _registerRequested;

        /// <summary>
        /// Constructs this <see cref="Login"/>.
        /// </summary>
        /// <param name="client">
        /// Contains the client information of all remote services
        /// of the current application.
        /// </param>
        /// <param name="logger">Used for logging.</param>
        public Login(
            Gateway.Client.GatewayClient client,
            ILogger logger)
        {
            _logger = logger;
            // These values are handed to the proxy as the consumer context that identifies this
            // client to the gateway. Description may be null.
            Dictionary<string, string?> instanceContext = new()
            {
                { "ClientID",     client.ID.ToString()        },
                { "HostName",     Tools.ConvertLoginRef(client.HostType).ToString() },
                { "Description",  client.Description          },
            };
            // Version is added only when the host reports one, so the key is absent rather than
            // null.
            if (client.HostVersion != null)
            {
                instanceContext.Add(
                    "Version",
                    client.HostVersion.ToString());
            }
            // The callback instance is this object, so the gateway's calls land in the
            // ILoginServiceCallback members below.
            _loginProxy = new DuplexClientProxy<LoginServiceClient, ILoginService>(
                logger: logger,
                consumerCallback: new InstanceContext(this),
                endpointConfigurationName: "netPipeServer",
                endpointAddress: "net.pipe://localhost/Gateway/Login",
                consumerContext: instanceContext);

           // maintaining properties
            IsRunning = _loginProxy.IsServiceAvailable;
            // IsRunning follows service availability from here on, starting from the state read
            // just above.
            _loginProxy.ServiceStatusChanged += (s, args) =>
                IsRunning = args.IsServiceAvailable;
            // Proxy errors go through the same classification as gateway faults.
            _loginProxy.ErrorReceived += (s, args) =>
                OnErrorReceived(args.GetException());

            // Each time the proxy is rebuilt, the registration is repeated only if a register call
            // is still in force. Without this, a rebuilt channel would stay unregistered and the
            // gateway would stop delivering callbacks to this client.
            _loginProxy.ProxyRecreated += (s, e) =>
            {
                // During the life of the consumer proxy/client, as
                // more services connect to the gateway, the gateway
                // may start reissuing callbacks.  This creates
                // a potential issue of receiving callback invocation
                // messages before making sure this client is
                // completely initialized (e.g. registration has
                // happened).  As more and more services come online,
                // the probability of receiving instance pool messages
                // via callbacks before the new console is initialized
                // has increased.  Therefore this code, which will
                // run everytime the proxy is created and is added to
                // this logic, to be sure the new instance will be 
                // the last one to register (such that it has received
                // all instance pool messages).
                if (_registerRequested)
                {
                    Register();
                }
            };
        }

        #endregion construction

        #region properties

        /// <summary>
        /// Gets the logon user name.
        /// </summary>
        public string UserName
        {
            get { return _un; }
            set
            {
                _un = value;
                OnPropertyChanged(nameof(UserName));
            }
        }
        /// <summary>
        /// An empty string, not null, is used so that a login before any name is set still sends a
        /// value.
        /// </summary>
        private string _un = "";

        /// <summary>
        /// Gets the logon password.
        /// </summary>
        public SecureString SecurePassword
        {
            get { return _spw; }
            set
            {
                _spw = value;
                OnPropertyChanged(nameof(SecurePassword));
            }
        }
        /// <summary>
        /// An empty SecureString lets TransformedSecurePassword run before a password is entered.
        /// </summary>
        private SecureString _spw = new SecureString();

        /// <summary>
        /// Determines wheter Exchange is enabled
        /// for the gateway.
        /// </summary>
        public bool ExchangeEnabled
        {
            get { return _exchangeEnabled; }
            set
            {
                _exchangeEnabled = value;
                OnPropertyChanged(nameof(ExchangeEnabled));
            }
        }
        private bool _exchangeEnabled;

        /// <summary>
        /// When <see langword="true"/> connect to gateway is running.
        /// </summary>
        /// <remarks>
        /// This flag indicates whether a local "connect to gateway"
        /// is running to maintain the communication connection with
        /// the gateway local service.
        /// </remarks>
        public bool IsRunning
        {
            get { return _isRunning; }
            set
            {
                // The event fires only on a real change. Repeated service status notifications
                // with the same value stay silent.
                if (value != _isRunning)
                {
                    _isRunning = value;
                    OnPropertyChanged(nameof(IsRunning));
                }
            }
        }
        private bool _isRunning;

        #endregion properties
        #region methods

        /// <summary>
        /// The password is unwrapped into UTF-16 bytes and protected with the LocalMachine DPAPI
        /// scope. Any account on this computer can unprotect the result, but other computers
        /// cannot. The result is returned as Base64 for transport.
        /// </summary>
        private string TransformedSecurePassword()
        {
            var ptBytes = new byte[0];
            var secStrBSTR = IntPtr.Zero;
            try
            {
                // The unmanaged copy is freed and zeroed in the finally block even if the
                // conversion throws.
                secStrBSTR = Marshal.SecureStringToGlobalAllocUnicode(SecurePassword);
                ptBytes = Encoding.Unicode.GetBytes(Marshal.PtrToStringUni(secStrBSTR));
            }
            finally
            {
                Marshal.ZeroFreeGlobalAllocUnicode(secStrBSTR);
            }
            // There is no extra entropy, so the server only needs the machine scope to unprotect
            // the bytes.
            var ct = ProtectedData.Protect(ptBytes, null, DataProtectionScope.LocalMachine);
            return Convert.ToBase64String(ct);
        }

        /// <summary>
        /// Gets all user names.
        /// </summary>
        /// <returns>Returns all gateway users.</returns>
        public List<string?>? GetAllUserNames()
        {
            // The returned sequence is copied into a new list, so callers get a List they can
            // change. Null is passed through unchanged.
            var names = _loginProxy.ServiceRequest((p) =>
            {
                return p.GetAllUserNames();
            },
                returnDefaultIfFailed: false);
            if (names != null)
            {
                names = names.ToList();
            }
            return names;
        }
        public async Task<List<string?>?> GetAllUserNamesAsync()
        {
            var names = await _loginProxy.ServiceRequestAsync(async (p) =>
            {
                return await p.GetAllUserNamesAsync();
            },
                returnDefaultIfFailed: false);
            if (names != null)
            {
                names = names.ToList();
            }
            return names;
        }

        /// <summary>
        /// Determines if password is required for user
        /// </summary>
        /// <param name="username">Name of the user to check.</param>
        /// <returns>
        /// When 'true' indicates password is required.
        /// When 'false' indicates no password required for
        /// this user.
        /// </returns>
        public bool PasswordNeeded(string? username)
        {
            return _loginProxy.ServiceRequest((p) =>
            {
                return p.PasswordNeeded(username);
            },
                returnDefaultIfFailed: false);
        }
        public async Task<bool> PasswordNeededAsync(string? username)
        {
            return await _loginProxy.ServiceRequestAsync(async (p) =>
            {
                // The null-forgiving operator passes a null username on to the service as is.
                return await p.PasswordNeededAsync(username!);
            },
                returnDefaultIfFailed: false);
        }

        /// <summary>
        /// Determines if autologin is possible from this
        /// computer for current user (assumes preceeding 'RequestAutoLogin'
        /// indicates autologin is turned on).
        /// </summary>
        /// <returns>
        /// When 'true' indicates when this host's signature (MAC address) is registered for the current (and autologin)
        /// user.  
        /// When 'false' autologin is not possible.
        /// </returns>
        public bool AutoLoginPossible()
        {
            return _loginProxy.ServiceRequest((p) =>
            {
                return p.AutoLoginPossible();
            },
                returnDefaultIfFailed:false);
        }
        public async Task<bool> AutoLoginPossibleAsync()
        {
            return await _loginProxy.ServiceRequestAsync(async (p) =>
            {
                return await p.AutoLoginPossibleAsync();
            },
                returnDefaultIfFailed: false);
        }

        /// <summary>
        /// Registers this client.
        /// </summary>
        public async Task RegisterAsync()
        {
            // The flag is set before the request is sent. If the proxy is rebuilt while the
            // request is in flight, it still registers again.
            _registerRequested = true;
            var cs = await _loginProxy.ServiceRequestAsync(
                async (p) =>
                {
                    return await p.RegisterAsync();
                });
            // The status returned by registration is forwarded as is; it may be null.
            OnConnectionStatusChanged(cs);
        }
        public void Register()
        {
            _registerRequested = true;
            var cs = _loginProxy.ServiceRequest(
                serviceCall: (proxy) =>
                {
                    return proxy.Register();
                });
            OnConnectionStatusChanged(cs);
        }

        /// <summary>
        /// Unregisters this client.
        /// </summary>
        public async Task UnregisterAsync()
        {
            // The flag is cleared before the request is sent. A proxy rebuilt during or after
            // unregistering then does not register this client again.
            _registerRequested = false;
            await _loginProxy.ServiceRequestAsync(async (p) =>
            {
                await p.UnregisterAsync();
                return;
            });
        }
        public void Unregister()
        {
            // The flag is cleared first so the ProxyRecreated handler will not register again once
            // the channel is closed below.
            _registerRequested = false;
            // Unregistering closes only the logical duplex channel. The Close(true) call below
            // then releases the proxy's communication resources.
            _loginProxy.ServiceRequest((proxy) =>
            {
                proxy.Unregister();
                return;
            });
            // unlike the 'register' request which triggers a logical/physical
            // channel manifestation, the 'unregister' operation
            // only closes the logical duplex channel but remains to
            // maintain the physical channel to the service so requests
            // can still be made to keep state synchronized.
            //
            // this service may also be used to emit various
            // messages such as error messages.
            //
            // therefore this client will remain subscribed to the
            // physical channel with the service (respectively callbacks
            // are still being used for error messages and connectivity state changes).
            //
            // this client may have unregistered to effectuate a logout
            // but a login will soon follow.
            //
            // only full closure of the client (say application shutdown for
            // example) will fully terminate the physical communication channel
            // invoked here to allow garbage collection to reclaim unmanaged
            // communication channel resources:
            _loginProxy.Close(true);
        }

        /// <summary>
        /// Updates the description for this client.
        /// </summary>
        /// <param name="descr">
        /// The client description (primarily
        /// for diagnostic purposes in the event this
        /// client loses conducting and description
        /// kept only server side is beneficial).</param>
        public async Task UpdateDescriptionAsync(string descr)
        {
            await _loginProxy.ServiceRequestAsync(async (p) =>
            {
                await p.UpdateDescriptionAsync(descr);
                return;
            });
        }
        public void UpdateDescription(string descr)
        {
            _loginProxy.ServiceRequest((p) =>
            {
                p.UpdateDescription(descr);
                return;
            });
        }

        /// <summary>
        /// Requests
        /// login for this connect to gateway.
        /// </summary>
        public async Task RequestLoginAsync()
        {
            // server principal does sensitive login transformation
            // server side
            var cs = await _loginProxy.ServiceRequestAsync(
                async (p) =>
                {
                    // The password is protected anew on each call, just before it is sent, from
                    // the current SecurePassword.
                    return await p.RequestLoginAsync(UserName, TransformedSecurePassword());
                });
            OnConnectionStatusChanged(cs);
        }
        public void RequestLogin()
        {
            // server principal does sensitive login transformation
            // server side
            var cs = _loginProxy.ServiceRequest(
            (p) =>
            {
                return p.RequestLogin(UserName, TransformedSecurePassword());
            });
            OnConnectionStatusChanged(cs);
        }

        /// <summary>
        /// Requests
        /// logout for this connect to gateway.
        /// </summary>
        public async Task RequestLogoutAsync()
        {
            var cs = await _loginProxy.ServiceRequestAsync(
                async (p) =>
                {
                    return await p.RequestLogoutAsync();
                });
            OnConnectionStatusChanged(cs);
        }
        public void RequestLogout()
        {
            var cs = _loginProxy.ServiceRequest(
                (p) =>
                {
                    return p.RequestLogout();
                });
            OnConnectionStatusChanged(cs);
        }

        /// <summary>
        /// Requests current connection status.
        /// </summary>
        public async Task RefreshConnectionStatusAsync()
        {
            var cs = await _loginProxy.ServiceRequestAsync(
                async (p) =>
                {
                    return await p.GetConnectionStatusAsync();
                });
            OnConnectionStatusChanged(cs);
        }
        public void RefreshConnectionStatus()
        {
            var cs = _loginProxy.ServiceRequest(
                (p) =>
                {
                    return p.GetConnectionStatus();
                });
            OnConnectionStatusChanged(cs);
        }

        public async Task RefreshPendingDownloadsAsync()
        {
            await _loginProxy.ServiceRequestAsync(async (p) =>
            {
                await p.RefreshPendingDownloadsAsync();
                return;
            });
        }
        public void RefreshPendingDownloads()
        {
            _loginProxy.ServiceRequest((p) =>
            {
                p.RefreshPendingDownloads();
                return;
            });
        }

        /// <summary>
        /// Gets all clients.
        /// </summary>
        /// <returns>
        /// Returns all the registered clients
        /// of the gateway directory server.
        /// </returns>
        public async Task<List<GatewayClient>> GetAllClientsAsync()
        {
            var clients = await _loginProxy.ServiceRequestAsync(
                async (p) =>
                {
                    return await p.GetAllClientsAsync();
                });
            // Each service record is wrapped in a client-side GatewayClient, keeping the order the
            // service returned.
            var rv = new List<GatewayClient>();
            if (clients == null) { return rv; }
            foreach (var item in clients)
            {
                rv.Add(new GatewayClient(item));
            }
            return rv;
        }

        public List<GatewayClient> GetAllClients()
        {
            var clients = _loginProxy.ServiceRequest(
                (p) =>
                {
                    return p.GetAllClients();
                });
            var rv = new List<GatewayClient>();
            if (clients == null) { return rv; }
            foreach (var item in clients)
            {
                rv.Add(new GatewayClient(item));
            }
            return rv;
        }

        #region server configuration adminstration

        /// <summary>
        /// Sets gateway server settings.
        /// </summary>
        /// <param name="IP">The local IP address identifying the computer hosting the gateway.</param>
        /// <param name="notificationport">The TCP port number used to send notifications to subscribers.</param>
        /// <param name="gatewayport">The TPC port number used to directly communicate with the gateway (without the callback/notification).</param>
        /// <param name="sqlinstance">The name of the MS SQL server instance (default is .\SQLEXPRESS).</param>
        public async Task SetGatewaySettingsAsync(
            string IP = "localhost",
            int notificationport = 502,
            int gatewayport = 501,
            string sqlinstance = @".\SQLEXPRESS")
        {
            // The defaults of the sync and async setters must stay the same as those in
            // GetGatewaySettings so that all three agree.
            await _loginProxy.ServiceRequestAsync(async (p) =>
            {
                await p.SetGatewayServerSettingsAsync(
                    new LoginRef.GatewayServerSettings
                    {
                        IPAddress = IP,
                        GatewayPort = gatewayport,
                        NotificationPort = notificationport,
                        SQLServerName = sqlinstance
                    });
                return;
            });
        }

        /// <summary>
        /// Gets the gateway server settings.
        /// </summary>
        /// <param name="IP">The loopback IP address where the gateway is hosted.</param>
        /// <param name="notificationport">The port number used to send notification messages (ie. notifications port which this client subscribers to).</param>
        /// <param name="gatewayport">The port number used for the gateway communication port (ie the service port which this client uses to use gateway services).</param>
        /// <param name="sqlserver">The name of the local SQL service provider to use to host the temporary offline message exchange database.</param>
        public void GetGatewaySettings(out string IP, out int notificationport, out int gatewayport, out string? sqlserver)
        {
            // Out parameters must be assigned before the method can return. These defaults are
            // overwritten once the settings come back from the service.
            IP = "localhost";
            notificationport = 502;
            gatewayport = 501;
            sqlserver = @".\SQLEXPRESS";
            var settings = _loginProxy.ServiceRequest((p) =>
            {
                return p.GetGatewayServerSettings();
            });
            if (settings == null) { return; }
            // Every value is replaced by what the service returned, including a null SQL server
            // name.
            IP = settings.IPAddress;
            notificationport = settings.NotificationPort;
            gatewayport = settings.GatewayPort;
            sqlserver = settings.SQLServerName;
        }
        public void SetGatewaySettings(
            string IP = "localhost",
            int notificationport = 502,
            int gatewayport = 501,
            string sqlinstance = @".\SQLEXPRESS")
        {
            _loginProxy.ServiceRequest((p) =>
            {
                p.SetGatewayServerSettings(
                    new LoginRef.GatewayServerSettings
                    {
                        IPAddress = IP,
                        GatewayPort = gatewayport,
                        NotificationPort = notificationport,
                        SQLServerName = sqlinstance
                    });
                return;
            });
        }


        /// <summary>
        /// Gets license settings.
        /// </summary>
        /// <param name="exchangeEnabled">When 'true' Exchange is enabled; when 'false' Exchange is not.</param>
        public void GetLicenseSettings(out bool exchangeEnabled)
        {
            // Exchange counts as enabled unless the service returns settings that say otherwise; a
            // null result keeps true.
            exchangeEnabled = true;
            var settings = _loginProxy.ServiceRequest((p) =>
            {
                return p.GetLicenseSettings();
            });
            if (settings != null)
            {
                exchangeEnabled = settings.ExchangeEnabled;
            }
        }
        public void SetLicenseSettings(bool exchangeEnabled)
        {
            _loginProxy.ServiceRequest((p) =>
            {
                p.SetLicenseSettings(new LoginRef.LicenseSettings { ExchangeEnabled = exchangeEnabled });
            });
        }

        /// <summary>
        /// Gets the gateway SQL instance name.
        /// </summary>
        /// <returns>
        /// The name of the gateway's MS-SQL database instance.
        /// </returns>
        public string GetGatewaySQLInstanceName()
        {
            // The initial value is always replaced by the service result.
            string instanceName = "SQLEXPRESS";
            instanceName = _loginProxy.ServiceRequest((p) =>
            {
                return p.GetGatewaySQLInstanceName();
            });
            return instanceName;
        }

        /// <summary>
        /// Makes a request to get a value indicating if
        /// the gateway server's SQL database instance is running.
        /// </summary>
        /// <returns>
        /// When 'true', the gateway's local db instance is running; and when false, it is not.
        /// </returns>
        public bool IsGatewaySQLInstanceRunning()
        {
            // The initial value is always replaced by the service result.
            bool isRunning = false;
            isRunning = _loginProxy.ServiceRequest((p) =>
            {
                return p.IsGatewaySQLInstanceRunning();
            });
            return isRunning;
        }

        /// <summary>
        /// Requests the gateway refresh its database.
        /// </summary>
        public void RefreshDB()
        {
            _loginProxy.ServiceRequest((p) =>
            {
                p.RefreshDB();
                return;
            });
        }

        #endregion server configuration adminstration

        #endregion methods
        #region ILoginServiceCallback

        /// <summary>
        /// This is invoked by the gateway on a callback thread and wraps the service message in the
        /// client-side Message type.
        /// </summary>
        void ILoginServiceCallback.ReceiveMessage(LoginRef.Message msg)
        {
            OnMessageReceived(new Message(msg));
        }

        public event EventHandler<MessageEventArgs>? MessageReceived;
        private void OnMessageReceived(Message msg)
        {
            MessageReceived?.Invoke(this, new MessageEventArgs(msg));
        }

        /// <summary>
        /// Occurs when the sending of messages, or reception of messages,
        /// to or from this console results in an error.
        /// </summary>
        /// <remarks>Subscribers abort message pump consumption
        /// of the particular client's message source.</remarks>
        public event EventHandler<ErrorEventArgs>? ErrorReceived;
        /// <summary>
        /// This does nothing when no one subscribes, so an error with no listener is dropped here.
        /// </summary>
        internal void OnErrorReceived(Exception ex)
        {
            if (ErrorReceived != null)
            {
                // Request is the fallback for every exception not matched below.
                ErrorType et = ErrorType.Request;
                // Typed faults are generic FaultException<T>. A non-generic FaultException derives
                // from CommunicationException and is therefore classed as CommunicationException.
                // A generic fault with any other detail type stays Request.
                if (ex.GetType().IsGenericType)
                {
                    if (ex is System.ServiceModel.FaultException<AuthenticationFault>)
                    {
                        et = ErrorType.Authentication;
                    }
                    else if (ex is System.ServiceModel.FaultException<DataSourceFault>)
                    {
                        et = ErrorType.Database;
                    }
                    else if (ex is System.ServiceModel.FaultException<RequestFault>)
                    {
                        et = ErrorType.Request;
                    }
                }
                else if (ex is System.ServiceModel.CommunicationException)
                {
                    et = ErrorType.CommunicationException;
                }
                // The exception's own Message becomes the error text, and the exception is kept
                // for detail.
                ErrorReceived(this, new ErrorEventArgs(et, ex.Message, ex));
            }
        }

        public event EventHandler<ConnectionStatusChangedEventArgs>? ConnectionStatusChanged;

        /// <summary>
        /// Raises the <see cref="ConnectionStatusChanged"/> event.
        /// </summary>
        /// <param name="cs">Contains current connection status.</param>
        private void OnConnectionStatusChanged(LoginRef.ConnectionStatus? cs)
        {
            // With no subscriber, the status is neither raised nor logged.
            if (ConnectionStatusChanged == null) { return; }

            // A null status is still passed on to subscribers below; only the trace is skipped.
            if (cs != null)
            {
                _logger.TraceOrSkip(
                    $"LOGIN: " +
                    $"connection status changed: " +
                    $"auth = {cs.IsAuthenticated}; " +
                    $"online = {cs.IsOnline}");
            }
            ConnectionStatusChanged(this, new ConnectionStatusChangedEventArgs(cs));
        }

        #endregion ILoginServiceCallback
    }
}
