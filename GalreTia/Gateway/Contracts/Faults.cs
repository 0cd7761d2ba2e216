using System.Runtime.Serialization;

namespace GalreTia.Gateway.Contracts
{
	/// <summary>The gateway refused the caller's credentials or session.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
	public class AuthenticationFault
	{
		[DataMember] public string UserName { get; set; }
	}

	/// <summary>The gateway's database failed.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
	public class DataSourceFault
	{
		[DataMember] public string DatabaseExceptionMessage { get; set; }
	}

	/// <summary>The gateway rejected the request.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
	public class RequestFault
	{
		[DataMember] public string Description { get; set; }
	}
}
