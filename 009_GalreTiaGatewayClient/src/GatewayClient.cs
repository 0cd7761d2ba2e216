using System;
using System.Runtime.Serialization;
using GalreTia.MVVM;

namespace GalreTia.Gateway.Client
{
	/// <summary>
	/// A class representing information about an active GatewayClient
	/// </summary>
	[DataContract]
	public class GatewayClient : Notifier, ICloneable
	{
		#region private variables

		private HostType _ht;
		private Version _version;
		private Version _gatewayClientVersion;
		private Guid _id;
		private string _descr;

		#endregion

		#region public properties

		/// <summary>
		/// The type of software the Gateway <see cref="Client" /> is running on
		/// </summary>
		[DataMember]
		public HostType HostType
		{
			get { return _ht; }
			// Only this library sets the host type, ID and versions; the host may change
			// Description alone.
			internal set
			{
				_ht = value;
				OnPropertyChanged("HostType");
			}
		}

		/// <summary>
		/// The version of the software the Gateway <see cref="Client" /> is running on
		/// </summary>
		[DataMember]
		public Version HostVersion
		{
			get { return _version; }
			internal set
			{
				_version = value;
				OnPropertyChanged("HostVersion");
			}
		}

		/// <summary>
		/// The version of the <see cref="GatewayClient" /> software itself
		/// </summary>
		[DataMember]
		public Version GatewayClientVersion
		{
			get { return _gatewayClientVersion; }
			internal set
			{
				_gatewayClientVersion = value;
				OnPropertyChanged("GatewayClientVersion");
			}
		}

		/// <summary>
		/// The ID assigned to the Gateway <see cref="Client" />
		/// </summary>
		[DataMember]
		public Guid ID
		{
			get { return _id; }
			internal set
			{
				_id = value;
				OnPropertyChanged("ID");
			}
		}

		/// <summary>
		/// Gateway <see cref="Client" /> description
		/// </summary>
		[DataMember]
		public string Description
		{
			get { return _descr; }
			set
			{
				_descr = value;
				OnPropertyChanged("Description");
			}
		}

		#endregion

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id">Gateway Client ID</param>
		/// <param name="t">Client type</param>
		/// <param name="clientVersion">Version of the GalreTia.Gateway.Client library used by the client</param>
		/// <param name="hostVersion">Version of the host within which the GalreTia.Gateway.Client library is running</param>
		public GatewayClient(Guid id, HostType t, Version clientVersion, Version hostVersion)
		{
			// Properties are set through their setters, so construction raises PropertyChanged for
			// each of them before any caller can subscribe.
			HostType = t;
			ID = id;
			GatewayClientVersion = clientVersion;
			HostVersion = hostVersion;
		}


		/// <summary>
		/// Constructor
		/// </summary>
		internal GatewayClient(LoginRef.Client cl)
			: this(cl.ID, cl.SoftwarePlatform.Convert(), cl.ClientVersion, cl.Version)
		{
			// Description is not part of the chained constructor, so it has to be copied here or
			// it stays null.
			this.Description = cl.Description;
		}


		/// <summary>
		/// Creates and returns a new GatewayClient object that is a copy of the current instance.
		/// </summary>
		/// <returns>Copy</returns>
		public object Clone()
		{
			// The copy is built through the public constructor, so it raises the same
			// PropertyChanged notifications as a new client, not a field copy.
			var gwc = new GatewayClient(this.ID, this.HostType, this.GatewayClientVersion, this.HostVersion);
			// Description is copied after construction because the constructor does not take it,
			// and without this line the clone would have a null description.
			gwc.Description = this.Description;
			return gwc;
		}
	}
}
