/*
 * Wraps a WCF exchange service reached over a local named pipe, offering upload, download, claim
 * and remove operations in blocking and Task-based forms. The constructor builds a header
 * dictionary from the GatewayClient's ID, converted host type, description and optional host
 * version, and passes it to a SimpleClientProxy with the binding name and endpoint address. Each
 * operation hands the proxy a lambda that calls the matching service method, plus an operation
 * name. Errors the proxy reports are classified by OnErrorReceived and raised through
 * ErrorReceived.
 */
using System;
using System.Collections.Generic;
using System.ServiceModel;
using System.Threading.Tasks;
using GalreTia.Gateway.Client.XRef;
using GalreTia.Instrumentation;
using GalreTia.WCF;

namespace GalreTia.Gateway.Client.Services
{
	public sealed class Exchange
	{
		SimpleClientProxy<ExchangeServiceClient, IExchangeService> _exchangeProxy;

		public Exchange(GatewayClient client, ILogger logger)
		{
			var httpHeaders = new Dictionary<string, string>();
			httpHeaders["ClientID"] = client.ID.ToString();
			httpHeaders["HostName"] = Tools.ConvertLoginRef(client.HostType).ToString();
			httpHeaders["Description"] = client.Description;
			// Version is the only optional header: when HostVersion is null the key is absent,
			// whereas a null Description is still stored under its key.
			if (client.HostVersion != null)
				httpHeaders["Version"] = client.HostVersion.ToString();
			_exchangeProxy = new SimpleClientProxy<ExchangeServiceClient, IExchangeService>(logger, "netPipeX", "net.pipe://localhost/Gateway/Exchange",
			                                                                                httpHeaders);
			// Proxy errors reach callers only through this subscription, which classifies them in
			// OnErrorReceived.
			_exchangeProxy.ErrorReceived += (s, e) => this.OnErrorReceived(e.GetException());
		}

		public void UploadFile(Message msg, byte[] attachment)
		{
			_exchangeProxy.ServiceRequest(p => p.Upload(Tools.ConvertXRef(msg), attachment), "UploadFile");
		}

		public async Task UploadFileAsync(Message msg, byte[] attachment)
		{
			await _exchangeProxy.ServiceRequestAsync(async p => await p.UploadAsync(Tools.ConvertXRef(msg), attachment), "UploadFileAsync");
		}

		public byte[] DownloadPackage(Guid packageid)
		{
			return _exchangeProxy.ServiceRequest(p => p.Download(packageid), "DownloadPackage");
		}

		public async Task<byte[]> DownloadPackageAsync(Guid packageid)
		{
			return await _exchangeProxy.ServiceRequestAsync(async p => await p.DownloadAsync(packageid), "DownloadPackageAsync");
		}

		public void ClaimPendingDownload(Guid transferid)
		{
			_exchangeProxy.ServiceRequest(p => p.Claim(transferid), "ClaimPendingDownload");
		}

		public async Task ClaimPendingDownloadAsync(Guid transferid)
		{
			await _exchangeProxy.ServiceRequestAsync(async p => await p.ClaimAsync(transferid), "ClaimPendingDownloadAsync");
		}

		public void RemovePackage(Guid packageid)
		{
			_exchangeProxy.ServiceRequest(p => p.Remove(packageid), "RemovePackage");
		}

		public async Task RemovePackageAsync(Guid packageid)
		{
			await _exchangeProxy.ServiceRequestAsync(async p => await p.RemoveAsync(packageid), "RemovePackageAsync");
		}


		/// <summary>
		/// Invoked when an exception occurs.
		/// </summary>
		public event EventHandler<ErrorEventArgs> ErrorReceived;

		/// <summary>
		/// Invokes the <see cref="ErrorReceived" /> event with error information based on the exception that occurred.
		/// </summary>
		internal void OnErrorReceived(Exception ex)
		{
			// With no subscribers nothing is built or raised, so the exception goes no further
			// here.
			if (ErrorReceived != null)
			{
				var vdReqDetails = new Dictionary<string, object>();
				var errType = ErrorType.Request;

				// Extract error information from the exception and add it to the event args
				var t = ex.GetType();
				// Only generic types can be FaultException<T>; any other exception, or a fault
				// with another detail type, keeps the default Request type and an empty details
				// dictionary.
				if (t.IsGenericType)
				{
					if (ex is FaultException<AuthenticationFault>)
						errType = ErrorType.Authentication;

					else if (ex is FaultException<DataSourceFault>)
						errType = ErrorType.Database;

					else if (ex is FaultException<RequestFault>)
					{
						var fault = ex as FaultException<RequestFault>;
						errType = ErrorType.Request;
						// The fault detail's own ErrorType value is copied into the details under
						// that key, apart from the errType passed to the event args.
						vdReqDetails["ErrorType"] = fault.Detail.ErrorType;
					}
				}

				ErrorReceived(this, new ErrorEventArgs(errType, ex.Message, ex, vdReqDetails));
			}
		}
	}
}
