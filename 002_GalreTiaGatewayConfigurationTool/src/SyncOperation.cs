using System;
using System.Threading.Tasks;

namespace GalreTia.Gateway.ConfigurationTool.Model
{
	/// <summary>
	/// Runs a service operation for the *Async forms of the generated clients. Mono's WCF sends a
	/// Task-based contract method as an operation of its own name and can't keep apart the replies of
	/// two requests that share a net.tcp channel, so the sync operation runs on the thread pool, one
	/// request at a time per client.
	/// </summary>
	internal static class SyncOperation
	{
		public static Task<T> Run<T>(object client, Func<T> call)
		{
			return Task.Run(() => { lock (client) return call(); });
		}

		public static Task Run(object client, Action call)
		{
			return Task.Run(() => { lock (client) call(); });
		}
	}
}
