using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using GalreTia.Instrumentation;

namespace GalreTia.WCF
{
	/// <summary>The availability of a service has changed.</summary>
	public class StatusEventArgs : EventArgs
	{
		public bool IsServiceAvailable { get; private set; }

		public StatusEventArgs(bool isServiceAvailable)
		{
			IsServiceAvailable = isServiceAvailable;
		}
	}

	/// <summary>
	/// A duplex client of TContract whose callbacks land in the consumer's InstanceContext. It opens
	/// the channel at once, watches it (IsServiceAvailable, ServiceStatusChanged) and, while the
	/// service is away, tries every two seconds to build a new channel, raising ProxyRecreated
	/// when it succeeds. A failed request raises ErrorReceived and returns the default value.
	/// A request made from inside a callback goes through a second channel: Mono's duplex channel
	/// reads its replies on the thread that runs the callback, so it would wait for itself.
	/// </summary>
	public class DuplexClientProxy<TClient, TContract> : ProxyBase<TClient>
		where TClient : DuplexClientBase<TContract>
		where TContract : class
	{
		private const int RetryMilliseconds = 2000;
		private readonly object _lock = new object();
		private readonly InstanceContext _callback;
		private TClient _client;
		private TClient _side;
		private Timer _watch;
		private bool _available;

		public DuplexClientProxy(ILogger logger, InstanceContext consumerCallback, string endpointConfigurationName, string endpointAddress, Dictionary<string, string> consumerContext = null)
			: base(logger, endpointConfigurationName, endpointAddress, consumerContext)
		{
			_callback = consumerCallback;
			_available = Connect();
			_watch = new Timer(_ => Watch(), null, RetryMilliseconds, RetryMilliseconds);
		}

		public bool IsServiceAvailable { get { return _available; } }

		public event EventHandler<StatusEventArgs> ServiceStatusChanged;
		public event EventHandler ProxyRecreated;

		private bool Connect()
		{
			lock (_lock)
			{
				if (_client != null && _client.State == CommunicationState.Opened) return true;
				_client?.Abort();
				_client = null;
				try
				{
					var client = Opened(() => (TClient)Activator.CreateInstance(typeof(TClient), ClientArguments(_callback)));
					client.InnerChannel.Faulted += (s, e) => SetAvailable(false);
					_client = client;
					return true;
				}
				catch (Exception ex)
				{
					_logger.TraceOrSkip("WCF: " + _endpointAddress + " not available: " + ex.Message);
					return false;
				}
			}
		}

		private void Watch()
		{
			if (_available) return;
			if (Connect())
			{
				SetAvailable(true);
				ProxyRecreated?.Invoke(this, EventArgs.Empty);
			}
		}

		private void SetAvailable(bool available)
		{
			if (_available == available) return;
			_available = available;
			ServiceStatusChanged?.Invoke(this, new StatusEventArgs(available));
		}

		public TResult ServiceRequest<TResult>(Func<TClient, TResult> serviceCall, bool returnDefaultIfFailed = true)
		{
			try
			{
				if (!Connect()) throw new EndpointNotFoundException("No service at " + _endpointAddress + ".");
				TClient client = OperationContext.Current != null ? Side() : null;
				if (client == null) lock (_lock) client = _client;
				var result = Call(client, client.InnerChannel, serviceCall);
				SetAvailable(true);
				return result;
			}
			catch (Exception ex)
			{
				if (IsChannelFailure(ex))
				{
					lock (_lock) { _client?.Abort(); _client = null; _side?.Abort(); _side = null; }
					SetAvailable(false);
				}
				OnError(ex, typeof(TContract).Name);
				if (!returnDefaultIfFailed) throw;
				return default(TResult);
			}
		}

		private TClient Side()
		{
			lock (_lock)
			{
				if (_side == null || _side.State != CommunicationState.Opened)
				{
					_side?.Abort();
					_side = Opened(() => (TClient)Activator.CreateInstance(typeof(TClient), ClientArguments(_callback)));
				}
				return _side;
			}
		}

		public void ServiceRequest(Action<TClient> serviceCall, bool returnDefaultIfFailed = true)
		{
			ServiceRequest(c => { serviceCall(c); return true; }, returnDefaultIfFailed);
		}

		public async Task<TResult> ServiceRequestAsync<TResult>(Func<TClient, Task<TResult>> serviceCall, bool returnDefaultIfFailed = true)
		{
			try
			{
				if (!Connect()) throw new EndpointNotFoundException("No service at " + _endpointAddress + ".");
				return await serviceCall(_client);
			}
			catch (Exception ex)
			{
				OnError(ex, typeof(TContract).Name);
				if (!returnDefaultIfFailed) throw;
				return default(TResult);
			}
		}

		public Task ServiceRequestAsync(Func<TClient, Task> serviceCall, bool returnDefaultIfFailed = true)
		{
			return ServiceRequestAsync(async c => { await serviceCall(c); return true; }, returnDefaultIfFailed);
		}

		/// <summary>The request form the configuration tool calls, naming the operation.</summary>
		public Task ServiceRequestAsync(Func<TClient, Task> serviceCall, bool returnDefaultIfFailed, string operationName)
		{
			return ServiceRequestAsync(serviceCall, returnDefaultIfFailed);
		}

		/// <summary>
		/// Closes the channel (Mono's duplex Close can hang, so it is aborted). With stopWatching the
		/// proxy stops rebuilding the channel on its own; a later request opens a new one.
		/// </summary>
		public void Close(bool stopWatching)
		{
			if (stopWatching) _watch?.Dispose();
			lock (_lock) { _client?.Abort(); _client = null; _side?.Abort(); _side = null; }
			SetAvailable(false);
		}
	}
}
