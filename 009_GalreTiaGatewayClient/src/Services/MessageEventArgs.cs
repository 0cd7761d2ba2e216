/*
 * Carries one gateway Message to GatewayMessageReceived subscribers.
 */
using System;

namespace GalreTia.Gateway.Client.Services
{
	public class MessageEventArgs : EventArgs
	{
		public Message Message { get; private set; }

		public MessageEventArgs(Message msg)
		{
			Message = msg;
		}
	}
}
