using System;
using System.Collections.Generic;

namespace GalreTia.Gateway.Client.Services
{
	/// <summary>
	/// Describes a failed gateway request for the GatewayErrorReceived subscribers.
	/// </summary>
	public class ErrorEventArgs : EventArgs
	{
		#region Public Properties
		public Exception Exception { get; private set; }

		public ErrorType ErrorType { get; private set; }

		public string Message { get; private set; }

		public Dictionary<string, object> Info { get; private set; }
		#endregion Public Properties

		public ErrorEventArgs(ErrorType t, string msg, Exception ex, Dictionary<string, object> info)
		{
			ErrorType = t;
			Message = msg;
			Exception = ex;
			Info = info;
		}
		/// <param name="msg">The user friendly message describing the context of this error instance</param>
		/// <param name="ex">The exception raised by the operation issue</param>
		public ErrorEventArgs(ErrorType t, string msg, Exception ex = null)
		{
			ErrorType = t;
			Message = msg;
			Exception = ex;
		}
	}
}
