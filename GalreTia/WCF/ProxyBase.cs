using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Configuration;
using System.Threading.Tasks;
using GalreTia.Instrumentation;

namespace GalreTia.WCF
{
	/// <summary>
	/// What both proxies share: the client is built from the app.config endpoint of the given name
	/// when there is one, else from the address in the code (binding by its scheme); the consumer
	/// values go as SOAP headers (namespace "GalreTia.Gateway") with every call.
	/// </summary>
	public abstract class ProxyBase<TClient> where TClient : class, ICommunicationObject
	{
		public const string HeaderNamespace = "GalreTia.Gateway";

		protected readonly ILogger _logger;
		protected readonly string _endpointConfigurationName;
		protected readonly string _endpointAddress;
		private readonly Dictionary<string, string> _headers;

		protected ProxyBase(ILogger logger, string endpointConfigurationName, string endpointAddress, Dictionary<string, string> headers)
		{
			_logger = logger;
			_endpointConfigurationName = endpointConfigurationName;
			_endpointAddress = endpointAddress;
			_headers = headers ?? new Dictionary<string, string>();
		}

		/// <summary>Raised with the exception of each failed request.</summary>
		public event EventHandler<System.IO.ErrorEventArgs> ErrorReceived;

		protected object[] ClientArguments(params object[] leading)
		{
			if (HasConfiguredEndpoint(_endpointConfigurationName))
				return leading.Concat(new object[] { _endpointConfigurationName }).ToArray();
			return leading.Concat(new object[] { CreateBinding(_endpointAddress), new EndpointAddress(_endpointAddress) }).ToArray();
		}

		private static bool HasConfiguredEndpoint(string name)
		{
			var section = ConfigurationManager.GetSection("system.serviceModel/client") as ClientSection;
			return section != null && section.Endpoints.Cast<ChannelEndpointElement>().Any(e => e.Name == name);
		}

		private static Binding CreateBinding(string address)
		{
			if (new Uri(address).Scheme == "net.pipe") return new NetNamedPipeBinding(NetNamedPipeSecurityMode.None);
			return new NetTcpBinding(SecurityMode.None);
		}

		/// <summary>
		/// A new client, opened. Mono's net.tcp listener can miss a connection that comes in just as it starts to
		/// wait for one, and the client then waits for the service's answer for ever: an open that takes longer
		/// than OpenSeconds is aborted and tried again with a new client, whose connection wakes the listener.
		/// </summary>
		protected TClient Opened(Func<TClient> create)
		{
			const int OpenSeconds = 5, Attempts = 3;
			for (int attempt = 1; ; attempt++)
			{
				TClient client = create();
				Task open = Task.Factory.StartNew(() => client.Open(), TaskCreationOptions.LongRunning);
				try
				{
					if (open.Wait(TimeSpan.FromSeconds(OpenSeconds))) return client;
				}
				catch (AggregateException ex)
				{
					try { client.Abort(); } catch (Exception) { } // on Mono, aborting a client whose Open failed connects again and throws
					throw ex.InnerException;
				}
				try { client.Abort(); } catch (Exception) { }
				if (attempt == Attempts) throw new TimeoutException("Opening the channel to " + _endpointAddress + " took longer than " + OpenSeconds + " s.");
			}
		}

		/// <summary>Runs the call with the consumer headers attached.</summary>
		protected TResult Call<TResult>(TClient client, IContextChannel channel, Func<TClient, TResult> call)
		{
			using (new OperationContextScope(channel))
			{
				foreach (var h in _headers)
					OperationContext.Current.OutgoingMessageHeaders.Add(MessageHeader.CreateHeader(h.Key, HeaderNamespace, h.Value));
				return call(client);
			}
		}

		protected void OnError(Exception ex, string operation)
		{
			_logger.ErrorOrSkip(ex);
			_logger.TraceOrSkip("WCF: " + operation + " failed: " + ex.Message);
			ErrorReceived?.Invoke(this, new System.IO.ErrorEventArgs(ex));
		}

		/// <summary>A communication failure other than a fault sent by the service.</summary>
		protected static bool IsChannelFailure(Exception ex)
		{
			return (ex is CommunicationException && !(ex is FaultException)) || ex is TimeoutException || ex is ObjectDisposedException;
		}
	}
}
