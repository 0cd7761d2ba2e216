/*
 * Provides view-models over the GARNONIX data classes. Each wraps one data object held in _data
 * and raises PropertyChanged when a setter writes through to it. The Color wrapper defers
 * equality, hashing and cloning to the wrapped colour; the physical and connection classes only
 * fix the type parameter.
 */
using GalreTia.GARNONIX.General;

namespace GalreTia.MVVM.GARNONIX
{
	/// <summary>View-model of a database item: its name and status.</summary>
	public class DatabaseObject<T> : NotifyObject<T> where T : global::GalreTia.GARNONIX.DatabaseObject<T>
	{
		public General.AliasedString Name { get; protected set; }

		public DatabaseStatus Status
		{
			get { return _data.Status; }
			// The status is stored before PropertyChanged fires, so listeners read the new value.
			set { _data.Status = value; OnPropertyChanged(); }
		}
	}
}

namespace GalreTia.MVVM.GARNONIX.General
{
	/// <summary>View-model of an AliasedString.</summary>
	public class AliasedString : NotifyObject<global::GalreTia.GARNONIX.General.AliasedString>
	{
		public string Default
		{
			// Reading without wrapped data gives null; writing requires wrapped data.
			get { return _data?.Default; }
			set { _data.Default = value; OnPropertyChanged(); }
		}
	}
}

namespace GalreTia.MVVM.GARNONIX.Visualisation
{
	/// <summary>View-model of a Color.</summary>
	public class Color : NotifyObject<global::GalreTia.GARNONIX.Visualisation.Color>, System.ICloneable, System.IEquatable<Color>
	{
		/// <summary>
		/// The copy wraps a member-wise clone of the colour, so changing it leaves the original
		/// alone.
		/// </summary>
		public object Clone() { return new Color { Data = (global::GalreTia.GARNONIX.Visualisation.Color)_data?.Clone() }; }
		public bool Equals(Color other) { return other != null && Equals(_data, other._data); }
		public override bool Equals(object other) { return Equals(other as Color); }
		/// <summary>
		/// Two wrappers without data are equal and both hash to 0.
		/// </summary>
		public override int GetHashCode() { return _data?.GetHashCode() ?? 0; }
	}
}

namespace GalreTia.MVVM.GARNONIX.Physical
{
	public class Material : DatabaseObject<global::GalreTia.GARNONIX.Physical.Material> { }
	public class ParametricSection : DatabaseObject<global::GalreTia.GARNONIX.Physical.ParametricSection> { }
	public class CustomSection : DatabaseObject<global::GalreTia.GARNONIX.Physical.CustomSection> { }
	public class VariableSection : DatabaseObject<global::GalreTia.GARNONIX.Physical.VariableSection> { }
	public class PlateSection : DatabaseObject<global::GalreTia.GARNONIX.Physical.PlateSection> { }
}

namespace GalreTia.MVVM.GARNONIX.Physical.Connections
{
	public class AnchorBolt : DatabaseObject<global::GalreTia.GARNONIX.Physical.Connections.AnchorBolt> { }
	public class Bolt : DatabaseObject<global::GalreTia.GARNONIX.Physical.Connections.Bolt> { }
	public class Nut : DatabaseObject<global::GalreTia.GARNONIX.Physical.Connections.Nut> { }
	public class Washer : DatabaseObject<global::GalreTia.GARNONIX.Physical.Connections.Washer> { }
}
