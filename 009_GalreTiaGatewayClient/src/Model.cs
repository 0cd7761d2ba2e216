/*
 * Wraps the gateway's login, database and exchange services into one observable state object for a
 * client UI. Construction builds the client identity, optional logging and the services, then
 * subscribes to their events. Start and Stop register and unregister through the login service.
 * Connection-status changes are queued through a buffer and then applied to the online,
 * authenticated, current-user, user and team state. Incoming gateway messages refresh clients,
 * database items and load status before being re-raised, while exchange calls download, remove and
 * upload packages, logging and swallowing any exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading;

using GalreTia.Instrumentation;
using GalreTia.Instrumentation.Log4Net;
using GalreTia.MVVM;
using GalreTia.Gateway.Client.Library;
using GalreTia.Gateway.Client.Services;


namespace GalreTia.Gateway.Client
{
	public class Model : Notifier
	{
        /// <summary>
        /// IsRunningPropertyName is also matched against the login service's own PropertyChanged
        /// names, so that property must carry the same name there.
        /// </summary>
        private const string IsRunningPropertyName = "IsRunning";
        private const string IsOnlinePropertyName = "IsOnline";
        private const string IsAuthenticatedPropertyName = "IsAuthenticated";

        /// <summary>
        /// Together these give the default config file name log.config, and AppenderName selects
        /// the appender whose output file is redirected per client.
        /// </summary>
        private const string ConfigFileNameStart = "log";
        private const string ConfigExtension = "config";
        private const string AppenderName = "peekLogAppender";

        /// <summary>
        /// Set once in the constructor, to either the caller's provider or the result of
        /// CreateDefaultLoggerProvider.
        /// </summary>
        private readonly ILoggerProvider _loggerProvider;
        private readonly ILogger _modelLogger;

		#region Private Members

		/// <summary>
		/// Raw flags behind the public properties; IsOnline and IsAuthenticated are computed from
		/// them rather than stored.
		/// </summary>
		private bool _isRunning;
		private bool _isAuth;
		private bool _isOnline;
		private bool _isDbLoaded;

		private User _currentUser;

		/// <summary>
		/// Receives connection-status changes from the login service; its callback, created in the
		/// constructor, applies each non-null item through UpdateLoginInformation.
		/// </summary>
		private readonly Buffer<ConnectionStatusChangedEventArgs> _connectionStatusBuffer;
		#endregion Private Members

		#region Public Properties
		public bool IsRunning
		{
			get => _isRunning;
			// Raises IsRunning only on a real change. Going up refreshes connection status,
			// database items and the loaded flag from the services. Going down clears the loaded
			// flag and resets online and authenticated through Set, so the dependent properties
			// also fall.
			private set
			{
				if (_isRunning == value)
                    return;

                _isRunning = value;
                OnPropertyChanged(IsRunningPropertyName);

                if (_isRunning)
                {
                    LoginService.RefreshConnectionStatus();
                    Database.RefreshAllDatabaseItems();
                    IsDatabaseLoaded = DatabaseService.IsDatabaseComplete();
                }
                else
                {
                    IsDatabaseLoaded = false;
                    Set(false, false);
                }
            }
		}

		/// <summary>
		/// Authenticated needs online, and online needs running, so with _isRunning false both read
		/// false whatever _isOnline and _isAuth hold.
		/// </summary>
		public bool IsAuthenticated => IsOnline && _isAuth;

        public bool IsOnline => _isRunning && _isOnline;

        public bool IsDatabaseLoaded
        {
            get => _isDbLoaded;
            private set
            {
                if (_isDbLoaded == value)
                    return;

                _isDbLoaded = value;
                OnPropertyChanged(nameof(IsDatabaseLoaded));
            }
        }

		public ObservableCollection<User> Users { get; private set; }
		public ObservableCollection<Team> Teams { get; private set; }
		public ObservableCollection<GatewayClient> Clients { get; private set; }
		/// <summary>
		/// Raises a change for null to user, user to null, or a user that is not Equal to the
		/// current one; null to null and an Equal user are ignored, keeping the existing instance.
		/// </summary>
		public User CurrentUser
		{
			get => _currentUser;
			private set
			{
				if (_currentUser == null)
				{
					if (value == null)
						return;

					_currentUser = value;
					OnPropertyChanged(nameof(CurrentUser));
				}
				else if (value == null)
				{
					_currentUser = value;
					OnPropertyChanged(nameof(CurrentUser));
				}
				else if (!_currentUser.Equals(value))
				{
					_currentUser = value;
					OnPropertyChanged(nameof(CurrentUser));
				}
			}
		}

		public GatewayClient ClientInformation { get; private set; }

		public Services.Login LoginService { get; private set; }
		public Services.Database DatabaseService { get; private set; }
		public Services.Exchange ExchangeService { get; private set; }

        public DatabaseManager Database { get; private set; }

        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Fixed client version passed to GatewayClient alongside the caller's optional version.
        /// </summary>
        private static readonly Version _clientVersion = new Version(3, 0, 0, 0);
        /// <summary>
        /// Root of the per-host log directories read by CreateDefaultLoggerProvider.
        /// </summary>
        private static readonly string _galretiaAppData = Path.Combine(
                    Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "GalreTia");

        /// <summary>
        /// Each shorter constructor fills one default and chains down: Unknown host, empty
        /// description, a fresh Guid as client ID, null version, then null logger provider.
        /// </summary>
        public Model()
            : this(HostType.Unknown)
        { }

        public Model(HostType hostType)
            : this(hostType, "")
        { }

        public Model(HostType hostType, string description)
            : this(hostType, description, Guid.NewGuid())
        { }

        public Model(HostType hostType, string description, Version version)
            : this(hostType, description, Guid.NewGuid(), version)
        { }

        public Model(HostType hostType, string description, Guid clientId)
            : this(hostType, description, clientId, null)
        { }

        public Model(HostType hostType, string description, Guid clientId, Version version)
            : this(hostType, description, clientId, version, null)
        { }

        /// <summary>
        /// Order matters: ClientInformation is built first because every service takes it, and the
        /// logger provider must exist before CreateLogger is called. InitializeServices runs last
        /// because it wires up events and reads the login service's running state.
        /// </summary>
        public Model(HostType hostType, string description, Guid clientId, Version version, ILoggerProvider loggerProvider)
        {
            ClientInformation = new GatewayClient(clientId, hostType, _clientVersion, version) { Description = description };

            // The buffer callback skips null items and unpacks the event fields into
            // UpdateLoginInformation.
            _connectionStatusBuffer = new Library.Buffer<ConnectionStatusChangedEventArgs>(
                e =>
                {
                    if (e != null)
                        UpdateLoginInformation(e.IsOnline, e.IsAuthenticated, e.Current, e.Users, e.Teams);
                });

            Users = new ObservableCollection<User>();
            // Each collection forwards its own changes as a property change on the model, so
            // bindings to Users, Teams or Clients refresh on add, remove or clear.
            Users.CollectionChanged += (sender, args) => OnPropertyChanged(nameof(Users));

            Teams = new ObservableCollection<Team>();
            Teams.CollectionChanged += (sender, args) => OnPropertyChanged(nameof(Teams));

            Clients = new ObservableCollection<GatewayClient>();
            Clients.CollectionChanged += (sender, args) => OnPropertyChanged(nameof(Clients));

            _loggerProvider = InitializeLoggerProvider(loggerProvider, hostType, clientId);
            _modelLogger = CreateLogger("model");

            InitializeServices();
        }

        /// <summary>
        /// A caller-supplied provider wins; otherwise the default one may still come back null when
        /// no log config is present.
        /// </summary>
        private ILoggerProvider InitializeLoggerProvider(ILoggerProvider constructorLoggerProvider, HostType hostType, Guid clientId)
        {
            if (constructorLoggerProvider != null)
                return constructorLoggerProvider;

            return CreateDefaultLoggerProvider(hostType, clientId);
        }

        private void InitializeServices()
        {
            ILogger gatewayLogger = CreateLogger("gateway");
            ILogger loginLogger = CreateLogger("model.login");
            ILogger databaseLogger = CreateLogger("model.database");
            ILogger exchangeLogger = CreateLogger("model.exchange");

            // Each service gets its own model.* logger. Only the login service delivers gateway
            // messages, while errors from all three services share one handler.
            LoginService = new Services.Login(ClientInformation, loginLogger);
            DatabaseService = new Services.Database(ClientInformation, databaseLogger);
            ExchangeService = new Services.Exchange(ClientInformation, exchangeLogger);

            LoginService.MessageReceived += Model_MessageReceived;
            LoginService.ErrorReceived += Model_ErrorReceived;

            DatabaseService.ErrorReceived += Model_ErrorReceived;

            ExchangeService.ErrorReceived += Model_ErrorReceived;

            // Database must exist before IsRunning is first set, because the setter calls
            // Database.RefreshAllDatabaseItems when running; the lambda lets it read the current
            // _isRunning at any later time.
            Database = new DatabaseManager(DatabaseService, () => _isRunning);

            // Copies the current state once; the handler below then keeps it in step with later
            // changes from the login service.
            IsRunning = LoginService.IsRunning;
            LoginService.PropertyChanged += (s, e) => { if (e.PropertyName == IsRunningPropertyName) IsRunning = LoginService.IsRunning; };

            // Status changes are queued rather than applied in the handler; the buffer's callback
            // then feeds them to UpdateLoginInformation.
            LoginService.ConnectionStatusChanged += (s, e) =>
            {
                if (e != null)
                {
                    _modelLogger.TraceOrSkip($"MODEL: connection status change enqueued; auth {e.IsAuthenticated}; online {e.IsOnline}");

                    _connectionStatusBuffer.Enqueue(e);
                }
            };
        }

        /// <summary>
        /// Logging is opt-in: it returns null unless
        /// LocalApplicationData/GalreTia/&lt;hostType&gt;/log.config exists, and a null provider
        /// leaves every logger null.
        /// </summary>
        private static ILoggerProvider CreateDefaultLoggerProvider(HostType hostType, Guid clientId)
        {
            // For HostType.Diamonds and client ID g, this looks in
            // LocalApplicationData/GalreTia/Diamonds for log.config and, if present, logs to
            // Diamonds-g.log in the same folder under a repository named Diamonds-g.
            string logDirectoryName = Path.Combine(_galretiaAppData, hostType.ToString());

            // No directory => no config file => no logging
            if (!Directory.Exists(logDirectoryName))
                return null;

            string configFileName = Path.Combine(logDirectoryName, $"{ConfigFileNameStart}.{ConfigExtension}");

            // No config file => no logging
            if (!File.Exists(configFileName))
                return null;

            ConfigurationService configService = new ConfigurationService();
            // Including the client ID gives several clients of one host type on the machine
            // separate repositories and log files.
            string repositoryName = $"{hostType}-{clientId}";
            ILoggerProvider loggerProvider = configService.CreateFromXml(repositoryName, configFileName);

            string logFileName = Path.Combine(logDirectoryName, repositoryName + ".log");
            configService.UpdateFileName(repositoryName, AppenderName, logFileName);

            return loggerProvider;
        }

        private ILogger CreateLogger(string name)
        {
            return _loggerProvider?.Get(name);
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// Start and Stop only register and unregister the login service; IsRunning is not set here
        /// but follows the login service's IsRunning notifications.
        /// </summary>
        public void Start()
        {
            _modelLogger.DebugOrSkip("Starting Gateway Client");

            LoginService.Register();
		}

        public void Stop()
        {
            _modelLogger.DebugOrSkip("Stopping Gateway Client");

            LoginService.Unregister();

			_modelLogger.TraceOrSkip("Gateway Client stopped successfully");
		}

        private readonly object _clientslock = new object();
		/// <summary>
		/// Enter waits while another thread holds the lock, so resets never overlap, and the
		/// finally block only exits a lock that was taken. The list is fetched before the lock:
		/// a callback waiting for it would keep Mono's duplex channel from reading the reply.
		/// </summary>
		public void ResetClients()
		{
			bool lockTaken = false;
			try
			{
				List<GatewayClient> allClients = LoginService.GetAllClients();
				Monitor.Enter(_clientslock, ref lockTaken);
				ResetClientsImpl(allClients);
			}
			catch (Exception e)
			{
				_modelLogger.ErrorOrSkip(e);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(_clientslock);
			}
		}
		/// <summary>
		/// Callers must hold _clientslock; ResetClients takes it after fetching the list.
		/// </summary>
		private void ResetClientsImpl(List<GatewayClient> allClients)
		{
            _modelLogger.TraceOrSkip("ResetClients");
            // Clearing first means observers briefly see an empty list.
            Clients.Clear();

            // Keeps the order the login service returned.
            foreach (GatewayClient client in allClients)
			{
                Clients.Add(client);
			}
		}

		/// <summary>
		/// Passes straight through to the login service, outside any lock.
		/// </summary>
		public List<string> GetAllUserNames()
		{
			return LoginService.GetAllUserNames();
		}

		/// <summary>
		/// One lock shared by GetModel, RemoveModel and SendModel; each takes it with TryEnter and
		/// releases it in finally only when it was taken.
		/// </summary>
		private readonly object _exchangelock = new object();
		public byte[] GetModel(Guid packageid)
		{
			bool lockTaken = false;
			try
			{
				// Non-blocking TryEnter; on failure the error is logged and null is returned
				// instead of throwing.
				Monitor.TryEnter(_exchangelock, ref lockTaken);
				return ExchangeService.DownloadPackage(packageid);
			}
			catch (Exception e)
			{
				_modelLogger.ErrorOrSkip(e);
				return null;
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(_exchangelock);
			}
		}

		/// <summary>
		/// Errors are logged and swallowed, so callers get no signal that removal failed.
		/// </summary>
		public void RemoveModel(Guid packageid)
		{
			bool lockTaken = false;
			try
			{
				Monitor.TryEnter(_exchangelock, ref lockTaken);
				ExchangeService.RemovePackage(packageid);
			}
			catch (Exception e)
			{
				_modelLogger.ErrorOrSkip(e);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(_exchangelock);
			}
		}

		/// <summary>
		/// Same pattern for upload: the work is in SendModelImpl, and any exception ends up only in
		/// the log.
		/// </summary>
		public void SendModel(byte[] file, string targetuser, string targetplatform, List<Message.Chapter.IParagraph> parameters)
		{
			bool lockTaken = false;
			try
			{
				Monitor.TryEnter(_exchangelock, ref lockTaken);
				SendModelImpl(file, targetuser, targetplatform, parameters);
			}
			catch (Exception e)
			{
				_modelLogger.ErrorOrSkip(e);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(_exchangelock);
			}
		}
		/// <summary>
		/// Resolves targetplatform to a HostType by case-insensitive name, so "diamonds" or
		/// "DIAMONDS" gives HostType.Diamonds. Both host types are then mapped to plugin GUIDs and
		/// set on an exchange request that is uploaded with the file.
		/// </summary>
		private void SendModelImpl(byte[] file, string targetuser, string targetplatform, List<Message.Chapter.IParagraph> parameters)
		{
			HostType importplatform = HostType.Unknown;
			int c = 0;
			HostType[] types = Enum.GetValues(typeof(HostType)) as HostType[];
			// Walks Enum.GetValues in order and stops at the first match; when no name matches,
			// importplatform stays Unknown.
			while (importplatform == HostType.Unknown && c < types.Length)
			{
				HostType htp = types[c++];
				if (String.Compare(targetplatform, htp.ToString(), true) == 0)
					importplatform = htp;
			}

			Guid exportPlugin = ConvertPlatform(ClientInformation.HostType);
			Guid importPlugin = ConvertPlatform(importplatform);

			Message msg = MessageTools.CreateExchangeRequest(
				ClientInformation.ID, ClientInformation.HostType,
				Guid.Empty, importplatform, targetuser);
			MessageTools.SetImportPlugin(msg, exportPlugin, parameters, true);
			MessageTools.SetExportPlugin(msg, importPlugin);

			ExchangeService.UploadFile(msg, file);
		}

		/// <summary>
		/// Maps a host type to a fixed plugin GUID; Unknown and every host type not listed share
		/// the last GUID.
		/// </summary>
		private Guid ConvertPlatform(HostType p)
		{
			switch (p)
			{
				case HostType.Diamonds:
					return new Guid("add9491e-fafd-48e1-8e86-5f43528ae280");
				case HostType.PowerConnect:
					return new Guid("876514B2-4A71-4bef-9C92-058AC77A13D2");
				case HostType.Unknown:
				default:
					return new Guid("bb9011c5-a7f0-4578-be7d-8f264ec6f396");
			}
		}

		/// <summary>
		/// Syncs an observable collection with a fresh list instead of clearing it every time. If
		/// the lists are Equal position by position, the collection is untouched. If every position
		/// keeps the same ID, changed items are patched with UpdateFields so existing instances
		/// survive; otherwise the collection is cleared and refilled.
		/// </summary>
		private void UpdateList<T>(ObservableCollection<T> thiscol, List<T> othercol) where T: IIdentifiable, IEquatable<T>
		{
			// Different counts make both flags false up front, so the loop is skipped and the
			// collection is rebuilt.
			bool samecol = thiscol.Count == othercol.Count;
			bool sameid = samecol;
			// Example: current [A(1), B(2)] and new [A(1), B'(2)] give samecol false and sameid
			// true, so B.UpdateFields(B'); new [A(1), C(3)] gives sameid false and a rebuild. The
			// loop stops early once sameid is false.
			for (int i = 0; sameid && i < othercol.Count; i++)
			{
				T iuser = othercol[i];
				bool sameitem = iuser.Equals(thiscol[i]);
				samecol &= sameitem;

				// if not identical need to pick up potential id change or replace, keep track of id diff
				sameid &= sameitem || (othercol[i].ID == thiscol[i].ID);
			}

			if (!samecol)
			{
				// same uids, just different field
				if (sameid)
				{
					for (int i = 0; i < thiscol.Count; i++)
					{
						T iuser = thiscol[i];
						if (!iuser.Equals(othercol[i]))
							thiscol[i].UpdateFields(othercol[i]);
					}
				}
				else
				{
					thiscol.Clear();
					foreach (T user in othercol)
					{
						thiscol.Add(user);
					}
				}
			}
		}

		/// <summary>
		/// Entered from the connection-status buffer's callback. The work runs even when TryEnter
		/// fails, and exceptions are logged instead of escaping into the buffer.
		/// </summary>
		private void UpdateLoginInformation(bool isOnline, bool isAuthenticated, User user, List<User> users, List<Team> teams)
		{
			bool lockTaken = false;
			try
			{
				Monitor.TryEnter(_loginlock, ref lockTaken);
				UpdateLoginInformationImpl(isOnline, isAuthenticated, user, users, teams);
			}
			catch (Exception e)
			{
				_modelLogger.ErrorOrSkip(e);
			}
			finally
			{
				if (lockTaken)
					Monitor.Exit(_loginlock);
			}
		}

		private readonly object _loginlock = new object();
		/// <summary>
		/// The online and authenticated flags go first, so handlers of CurrentUser, Users and Teams
		/// see the new connection state. Users and Teams are announced after UpdateList whether or
		/// not anything changed.
		/// </summary>
		private void UpdateLoginInformationImpl(bool isOnline, bool isAuthenticated, User user, List<User> users, List<Team> teams)
		{
			_modelLogger.TraceOrSkip($"UpdateLoginInformation: {isOnline}; {isAuthenticated}; {(user == null ? "NULL" : user.UserName)}; {users.Count}; {teams.Count}");

			Set(isOnline, isAuthenticated);
			CurrentUser = user;

			UpdateList(Users, users);
			OnPropertyChanged(nameof(Users));
			UpdateList(Teams, teams);
			OnPropertyChanged(nameof(Teams));
		}

		/// <summary>
		/// Compares both flags before writing either, stores both, then raises events, so a handler
		/// for IsOnline already sees the new _isAuth. Pending downloads are refreshed only on the
		/// false-to-true step of authentication. Events follow the raw flags, though IsOnline's
		/// getter also depends on _isRunning.
		/// </summary>
		private void Set(bool isOnline, bool isAuthenticated)
		{
			bool fireOnline = !(_isOnline == isOnline);
			bool fireAuth = !(_isAuth == isAuthenticated);

			if (fireOnline)
				_isOnline = isOnline;

			if (fireAuth)
			{
				_isAuth = isAuthenticated;

				if (_isAuth)
				{
					LoginService.RefreshPendingDownloads();
				}
			}

			if (fireOnline)
				OnPropertyChanged(IsOnlinePropertyName);
			if (fireAuth)
				OnPropertyChanged(IsAuthenticatedPropertyName);
		}

		/// <summary>
		/// Handles only messages whose body has exactly one chapter; others are ignored, and
		/// DatabaseIsChanging does nothing.
		/// </summary>
		private void UpdateDatabaseItems(Message msg)
		{
			if (msg.Body.Count == 1)
			{
				Message.Chapter chapter = msg.Body[0];
                List<object> materialIDs, sectionIDs;
                switch (chapter.Title)
				{
					case Message.Chapter.Category.DatabaseIsChanging:	break;
					// A restore reloads every material and section container, then refreshes all
					// database items.
					case Message.Chapter.Category.DatabaseRestore:

						foreach (IDataContainer container in Database.GetContainer<MaterialDataContainer>())
                            container.Load();
                        foreach (IDataContainer container in Database.GetContainer<ParametricSectionDataContainer>())
                            container.Load();
                        foreach (IDataContainer container in Database.GetContainer<CustomSectionDataContainer>())
                            container.Load();
                        foreach (IDataContainer container in Database.GetContainer<VariableSectionDataContainer>())
                            container.Load();

                        Database.RefreshAllDatabaseItems();

						break;
					// A change lists affected items as paragraphs. Material and section IDs are
					// collected, and each section ID also refreshes that item in every plate
					// section library at once.
					case Message.Chapter.Category.DatabaseChange:

						materialIDs = new List<object>();
						sectionIDs = new List<object>();
						foreach(Message.Chapter.IParagraph paragraph in chapter.Paragraphs)
						{
							switch (paragraph.Key)
							{
								case Message.Chapter.ParagraphKey.MaterialID:
									materialIDs.Add(paragraph.Value);
									break;
								case Message.Chapter.ParagraphKey.SectionID:
									sectionIDs.Add(paragraph.Value);
									// The value must be a boxed Guid; any other type throws
									// InvalidCastException, which the message handler's catch
									// logs, and the container updates below are then not reached.
									Guid id = (Guid)paragraph.Value;
                                    foreach (DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, Data.PlateSectionItem> library in
                                        Database.GetLibrary<PlateSectionOverviewItem, PlateSectionItem, Data.PlateSectionItem>())
                                        library.RefreshDatabaseItem(id);
									break;
							}
						}

                        foreach (IDataContainer container in Database.GetContainer<MaterialDataContainer>())
                            container.UpdateItems(materialIDs);
                        // All three section container kinds receive the same section ID list.
                        foreach (IDataContainer container in Database.GetContainer<ParametricSectionDataContainer>())
                            container.UpdateItems(sectionIDs);
                        foreach (IDataContainer container in Database.GetContainer<CustomSectionDataContainer>())
                            container.UpdateItems(sectionIDs);
                        foreach (IDataContainer container in Database.GetContainer<VariableSectionDataContainer>())
                            container.UpdateItems(sectionIDs);

						break;
				}
			}
		}

		private readonly object _messageReceiveLock = new object();

		/// <summary>
		/// Entry point for messages from the login service. Any exception during handling,
		/// including from UpdateDatabaseItems, is logged here and ends that message's handling,
		/// including the re-raise.
		/// </summary>
		private void Model_MessageReceived(object sender, MessageEventArgs args)
		{
            bool lockTaken = false;
            try
            {
                // Uses a non-blocking TryEnter; overlapping messages may still be handled at the
                // same time.
                Monitor.TryEnter(_messageReceiveLock, ref lockTaken);
                MessageReceivedImpl(args);
            }
            catch (Exception e)
            {
                _modelLogger.ErrorOrSkip(e);
            }
            finally
            {
                if (lockTaken)
                    Monitor.Exit(_messageReceiveLock);
            }
        }
		/// <summary>
		/// Logs the sender, receiver, title and every chapter and paragraph, acts on the title,
		/// then re-raises the message to GatewayMessageReceived for every title, handled or not.
		/// </summary>
		private void MessageReceivedImpl(MessageEventArgs args)
		{
			Message msg = args.Message;
            _modelLogger.DebugOrSkip($"Message received ({msg.Title})");

            string mlog = "  From: " + msg.From.UserName + $" ({msg.From.HostType})" +
                "  To  : " + msg.To.UserName + $" ({msg.To.HostType})" + Environment.NewLine +
                "  Title: " + msg.Title;
            foreach (Message.Chapter chapter in msg.Body)
            {
                mlog += Environment.NewLine + chapter.Title;
                foreach (Message.Chapter.IParagraph parg in chapter.Paragraphs)
                    mlog += $"{Environment.NewLine}{parg.Key} - {parg.OtherKey}: {parg.Value}";
            }
            _modelLogger.TraceOrSkip(mlog);

            switch (msg.Title)
			{
				case Message.Header.NotifyUserChanged:
					LoginService.RefreshConnectionStatus();
					break;

				case Message.Header.ClientsChanged:
					ResetClients();

					// Re-checks database completeness only when it is not yet loaded, this client
					// is a BIMExpert host, and the refreshed client list includes this client's
					// own ID as a BIMExpert entry.
					if (!_isDbLoaded && IsBimExpert(ClientInformation.HostType) && 
						Clients.Any(x => IsBimExpert(x.HostType) && x.ID == ClientInformation.ID))
					{
						IsDatabaseLoaded = DatabaseService.IsDatabaseComplete();
					}
					break;

				case Message.Header.NotifyDatabaseChanged:
					UpdateDatabaseItems(msg);
					
					// progress (downloading)
					if (MessageTools.TryGetDatabasePercentageLoaded(msg, out int pc))
						DatabaseService.PercentageLoaded = pc;
					break;
				case Message.Header.NotifyDatabaseStatusChanged:
					// A message without a readable status is ignored; otherwise IsDatabaseLoaded
					// is true only for Completed, and any other status marks the database as not
					// loaded.
					if (MessageTools.TryGetDatabaseStatus(msg, out DatabaseChangeStatus status))
					{
						DatabaseService.DatabaseStatus = status;
						IsDatabaseLoaded = (status == DatabaseChangeStatus.Completed);
					}
					break;

				case Message.Header.ConnectionStatusChanged:
					LoginService.RefreshConnectionStatus();
					break;
			}

			OnGatewayMessageReceived(this, args);
        }
		private static bool IsBimExpert(HostType hostType)
		{
			return hostType == HostType.BIMExpert;
		}

		/// <summary>
		/// Shared by all three services; logs a warning with the service's message and re-raises
		/// the same arguments with the model as sender.
		/// </summary>
		private void Model_ErrorReceived(object sender, Services.ErrorEventArgs args)
		{
			string msg = "An error occured during a request on Gateway";
            msg += Environment.NewLine + "Details: " + args.Message;

            _modelLogger.WarnOrSkip(msg);

            OnGatewayErrorReceived(this, args);
		}

		#endregion Methods

		#region Public Events

		/// <summary>
		/// Both events are raised with the model as sender rather than the originating service, and
		/// with no subscribers nothing happens.
		/// </summary>
		public event EventHandler<Services.ErrorEventArgs> GatewayErrorReceived;

		private void OnGatewayErrorReceived(object sender, Services.ErrorEventArgs args)
		{
			GatewayErrorReceived?.Invoke(sender, args);
		}

		public event EventHandler<MessageEventArgs> GatewayMessageReceived;

		private void OnGatewayMessageReceived(object sender, MessageEventArgs args)
		{
			GatewayMessageReceived?.Invoke(sender, args);
		}

		#endregion Public Events
	}
}
