// Data contracts of the gateway server's admin service that the generated reference lacks (its WSDL is
// absent); written from their callers in the model and the Library wrappers.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.Serialization;
using GalreTia.GARNONIX.General;

namespace GalreTia.Gateway.ConfigurationTool.Model.AdminRef
{
	/// <summary>
	/// The Namespace must equal the one the other side serializes with, or DataContractSerializer
	/// will not match these members. The same holds for every contract in this file. With
	/// EnumMember, the member name is what travels, not the number. Renaming a member breaks the
	/// exchange, and a name not listed here fails deserialization.
	/// </summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public enum AuthenticationProblemType
	{
		[EnumMember] InvalidCredentials = 0,
		[EnumMember] RestrictedAccess = 1,
		[EnumMember] ExistingSession = 2,
	}

	/// <summary>How a backup came to be: made by an administrator or before a restore.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public enum DatabaseBackupType
	{
		[EnumMember] Manual = 0,
		/// <summary>
		/// There is no member with the value 1. Both values are kept exactly as declared, because
		/// the names, not the numbers, go over the wire.
		/// </summary>
		[EnumMember] BeforeRestore = 2,
	}

	/// <summary>The server's ports and backup schedule.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class Settings : INotifyPropertyChanged, ICloneable
	{
		/// <summary>
		/// These backing fields let each setter compare the new value with the old before it raises
		/// PropertyChanged.
		/// </summary>
		private int _tcpPortGateway, _tcpPortNotification;

		/// <summary>
		/// Database has no backing field and raises no PropertyChanged, so replacing it or editing
		/// its members goes unnoticed by bound views.
		/// </summary>
		[DataMember] public DatabaseBackupSettings Database { get; set; }

		[DataMember]
		public int TcpPortGateway
		{
			get { return _tcpPortGateway; }
			// The setter raises the event only when the value actually changes. Setting 8080 twice
			// in a row raises it once.
			set { if (_tcpPortGateway != value) { _tcpPortGateway = value; RaisePropertyChanged(nameof(TcpPortGateway)); } }
		}

		[DataMember]
		public int TcpPortNotification
		{
			get { return _tcpPortNotification; }
			set { if (_tcpPortNotification != value) { _tcpPortNotification = value; RaisePropertyChanged(nameof(TcpPortNotification)); } }
		}

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>
		/// The null-conditional call means that raising with no subscribers does nothing.
		/// </summary>
		private void RaisePropertyChanged(string name) { PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name)); }

		public object Clone()
		{
			// The copy is built through its setters, but it has no subscribers yet, so no events
			// fire. Subscribers of the original are not carried over. Database is copied through
			// its own Clone, and null stays null.
			return new Settings { TcpPortGateway = TcpPortGateway, TcpPortNotification = TcpPortNotification, Database = (DatabaseBackupSettings)Database?.Clone() };
		}
	}

	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class DatabaseBackupSettings : ICloneable
	{
		[DataMember] public bool AutoBackups { get; set; }
		[DataMember] public double IntervalDays { get; set; }
		[DataMember] public int MaxToKeep { get; set; }
		[DataMember] public bool OnlyIfChanged { get; set; }

		/// <summary>
		/// A shallow copy is a full copy here, because every member is a value type.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
	}

	/// <summary>A team; DeleteRequested is a local mark and is not sent.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class Team : ICloneable, IEquatable<Team>
	{
		/// <summary>
		/// This property is not a DataMember, so it never reaches the server. It still counts in
		/// Clone and Equals.
		/// </summary>
		public bool DeleteRequested { get; set; }
		[DataMember] public Guid ID { get; set; }
		[DataMember] public string Name { get; set; }
		/// <summary>
		/// DataContractSerializer does not run initializers, so after a receive Members can be
		/// null. Clone and Equals allow for that.
		/// </summary>
		[DataMember] public List<TeamMember> Members { get; set; } = new List<TeamMember>();

		public object Clone()
		{
			// The member list is copied item by item, so editing the copy's members leaves the
			// original's alone.
			return new Team { ID = ID, Name = Name, DeleteRequested = DeleteRequested, Members = Members?.Select(m => (TeamMember)m.Clone()).ToList() };
		}

		public bool Equals(Team other)
		{
			// A null Members counts as an empty list. Members are compared in order, so the same
			// members in a different order are not equal.
			return other != null && ID == other.ID && Name == other.Name && DeleteRequested == other.DeleteRequested
				&& (Members ?? new List<TeamMember>()).SequenceEqual(other.Members ?? new List<TeamMember>());
		}

		public override bool Equals(object obj) { return Equals(obj as Team); }
		/// <summary>
		/// The hash uses only ID. Equal teams always share an ID, but changing ID while the team
		/// sits in a hash set loses it there.
		/// </summary>
		public override int GetHashCode() { return ID.GetHashCode(); }
	}

	/// <summary>A user's place in a team: UserID is the User.ID.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class TeamMember : ICloneable, IEquatable<TeamMember>
	{
		[DataMember] public Guid UserID { get; set; }
		[DataMember] public TeamMemberRole Role { get; set; }

		/// <summary>
		/// MemberwiseClone is a full copy here, because the Guid and the enum are value types.
		/// </summary>
		public object Clone() { return MemberwiseClone(); }
		public bool Equals(TeamMember other) { return other != null && UserID == other.UserID && Role == other.Role; }
		public override bool Equals(object obj) { return Equals(obj as TeamMember); }
		public override int GetHashCode() { return UserID.GetHashCode(); }
	}

	/// <summary>A backup of the server's database, known by its TimeStamp; DeleteRequested is a local mark.</summary>
	[DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
	public class DatabaseBackup : ICloneable, IEquatable<DatabaseBackup>
	{
		public bool DeleteRequested { get; set; }
		/// <summary>
		/// As with Team.Members, these initializers do not run on deserialization, so Name and
		/// Description may arrive null.
		/// </summary>
		[DataMember] public AliasedString Name { get; set; } = new AliasedString();
		[DataMember] public AliasedString Description { get; set; } = new AliasedString();
		[DataMember] public DatabaseBackupType BackupType { get; set; }
		[DataMember] public bool RetainIndefinitely { get; set; }
		[DataMember] public DateTime TimeStamp { get; set; }

		public object Clone()
		{
			// MemberwiseClone copies the value members and the DeleteRequested mark. The two names
			// are then replaced by their own clones, so edits to the copy do not reach the
			// original.
			var copy = (DatabaseBackup)MemberwiseClone();
			copy.Name = (AliasedString)Name?.Clone();
			copy.Description = (AliasedString)Description?.Clone();
			return copy;
		}

		public bool Equals(DatabaseBackup other)
		{
			// The static object.Equals treats two null names as equal and otherwise defers to the
			// name's own Equals.
			return other != null && Equals(Name, other.Name) && Equals(Description, other.Description) && BackupType == other.BackupType
				&& RetainIndefinitely == other.RetainIndefinitely && TimeStamp == other.TimeStamp && DeleteRequested == other.DeleteRequested;
		}

		public override bool Equals(object obj) { return Equals(obj as DatabaseBackup); }
		/// <summary>
		/// The hash uses only TimeStamp, which equal backups always share.
		/// </summary>
		public override int GetHashCode() { return TimeStamp.GetHashCode(); }
	}
}
