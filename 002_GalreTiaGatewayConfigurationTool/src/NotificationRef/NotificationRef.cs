// The parts of the gateway server's notification service reference that are missing (its WSDL is
// absent): the duplex client and the data contracts that the contract names, and the user-info
// service's two faults; written from their callers.
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading.Tasks;

namespace GalreTia.Gateway.ConfigurationTool.Model.NotificationRef
{
	/// <summary>What a client registers for; an administrator registers as Admin.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public enum ServiceRegistrationOption
	{
		[EnumMember] Admin = 0,
	}

	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public enum UserRole
	{
		[EnumMember] Banned = 0,
		[EnumMember] Contributor = 1,
		[EnumMember] Subscriber = 2,
		[EnumMember] Administrator = 3,
	}

	/// <summary>A notification pushed to the registered clients.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class Message
	{
		[DataMember] public MessageHeader Header { get; set; }
	}

	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class DataSourceFault
	{
		[DataMember] public string DatabaseExceptionMessage { get; set; }
	}

	/// <summary>
	/// The duplex client of INotificationService; the *Async forms run the sync operation (see SyncOperation).
	/// </summary>
	public class NotificationServiceClient : DuplexClientBase<INotificationService>, INotificationService
	{
		public NotificationServiceClient(InstanceContext callbackInstance, string endpointConfigurationName) : base(callbackInstance, endpointConfigurationName) { }
		public NotificationServiceClient(InstanceContext callbackInstance, Binding binding, EndpointAddress remoteAddress) : base(callbackInstance, binding, remoteAddress) { }

		public User Register(string user, string password, string fixedsaltpw, string computername, List<ServiceRegistrationOption> sr) { return Channel.Register(user, password, fixedsaltpw, computername, sr); }
		public Task<User> RegisterAsync(string user, string password, string fixedsaltpw, string computername, List<ServiceRegistrationOption> sr) { return SyncOperation.Run(this, () => Channel.Register(user, password, fixedsaltpw, computername, sr)); }
		public void Unregister() { Channel.Unregister(); }
		public Task UnregisterAsync() { return SyncOperation.Run(this, () => Channel.Unregister()); }
		public bool Heartbeat() { return Channel.Heartbeat(); }
		public Task<bool> HeartbeatAsync() { return SyncOperation.Run(this, () => Channel.Heartbeat()); }
	}
}

namespace GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef
{
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class DataSourceFault
	{
		[DataMember] public string DatabaseExceptionMessage { get; set; }
	}

	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class RequestFault
	{
		[DataMember] public string Description { get; set; }
		[DataMember] public RequestErrorType ErrorType { get; set; }
	}
}
