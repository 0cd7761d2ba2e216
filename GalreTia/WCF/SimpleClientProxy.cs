using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using GalreTia.Instrumentation;

namespace GalreTia.WCF
{
	/// <summary>
	/// A request/reply client of TContract through the generated client TClient. A failed request
	/// raises ErrorReceived and returns the default value; a broken channel is rebuilt on the next call.
	/// One request at a time goes over the shared channel, reply included: Mono's net.tcp client
	/// hands the replies of concurrent calls to the wrong callers.
	/// </summary>
	public class SimpleClientProxy<TClient, TContract> : ProxyBase<TClient>
		where TClient : ClientBase<TContract>
		where TContract : class
	{
		private readonly object _lock = new object();
		private TClient _client;

		public SimpleClientProxy(ILogger logger, string endpointConfigurationName, string endpointAddress, Dictionary<string, string> headers = null)
			: base(logger, endpointConfigurationName, endpointAddress, headers)
		{
		}

		private TClient Client
		{
			get
			{
				lock (_lock)
				{
					if (_client == null || _client.State == CommunicationState.Faulted || _client.State == CommunicationState.Closed)
					{
						_client?.Abort();
						_client = Opened(() => (TClient)Activator.CreateInstance(typeof(TClient), ClientArguments()));
					}
					return _client;
				}
			}
		}

		public TResult ServiceRequest<TResult>(Func<TClient, TResult> serviceCall, string operationName)
		{
			try
			{
				lock (_lock)
				{
					var client = Client;
					return Call(client, client.InnerChannel, serviceCall);
				}
			}
			catch (Exception ex)
			{
				if (IsChannelFailure(ex)) lock (_lock) { _client?.Abort(); _client = null; }
				OnError(ex, operationName);
				return default(TResult);
			}
		}

		public void ServiceRequest(Action<TClient> serviceCall, string operationName)
		{
			ServiceRequest(c => { serviceCall(c); return true; }, operationName);
		}

		public async Task<TResult> ServiceRequestAsync<TResult>(Func<TClient, Task<TResult>> serviceCall, string operationName)
		{
			try
			{
				return await serviceCall(Client);
			}
			catch (Exception ex)
			{
				if (IsChannelFailure(ex)) lock (_lock) { _client?.Abort(); _client = null; }
				OnError(ex, operationName);
				return default(TResult);
			}
		}

		public Task ServiceRequestAsync(Func<TClient, Task> serviceCall, string operationName)
		{
			return ServiceRequestAsync(async c => { await serviceCall(c); return true; }, operationName);
		}
	}
}
