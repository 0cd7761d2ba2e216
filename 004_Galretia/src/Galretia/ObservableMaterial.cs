// The members of 009's observable material wrappers that TMaterial calls and that the wrappers do not
// declare (they wrap the plain data through Data): written here as extension members over that data.
using System;
using System.Collections.Generic;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.MVVM;
using PropertyGroup = GalreTia.GARNONIX.Analysis.MaterialPropertyGroup;
using ObservableGroup = GalreTia.MVVM.GARNONIX.Analysis.MaterialPropertyGroup;
using ObservableProperties = GalreTia.MVVM.GARNONIX.Analysis.MaterialProperties;
using ObservableMaterial = GalreTia.MVVM.GARNONIX.Physical.Material;
using ObservableName = GalreTia.MVVM.GARNONIX.General.AliasedString;

namespace Galretia
{
	/// <summary>The property groups of an observable material's properties, as wrappers over the plain list.</summary>
	public class TObservableGroupList
	{
		private readonly ObservableProperties FOwner;
		internal TObservableGroupList(ObservableProperties owner) { FOwner = owner; }
		private List<PropertyGroup> Plain { get { return FOwner.Data.PropertyGroups; } }

		/// <summary>A wrapper of group index; setting its Data replaces the group in the list.</summary>
		public ObservableGroup this[int index]
		{
			get
			{
				ObservableGroup item = new ObservableGroup { Data = Plain[index] };
				((INotifyObject)item).SetWriteBack(value => Plain[index] = (PropertyGroup)value);
				return item;
			}
		}

		public void Add(ObservableGroup item) { Plain.Add(item.Data); Changed(); }
		public void RemoveAt(int index) { Plain.RemoveAt(index); Changed(); }
		public void Clear() { Plain.Clear(); Changed(); }
		private void Changed() { FOwner.Data = FOwner.Data; }
	}

	public static class TObservableMaterialAccess
	{
		public static TObservableGroupList GroupsOf(ObservableProperties p) { return new TObservableGroupList(p); }

		extension(ObservableProperties p)
		{
			public Guid MaterialID { get { return p.Data.MaterialID; } set { p.Data.MaterialID = value; p.Data = p.Data; } }
			public TObservableGroupList PropertyGroups { get { return GroupsOf(p); } }
		}

		extension(ObservableMaterial m)
		{
			public Guid ID { get { return m.Data.ID; } set { m.Data.ID = value; m.Data = m.Data; } }
			public int Version { get { return m.Data.Version; } set { m.Data.Version = value; m.Data = m.Data; } }
			public bool ReadOnly { get { return m.Data.ReadOnly; } set { m.Data.ReadOnly = value; m.Data = m.Data; } }
			public MaterialType MaterialType { get { return m.Data.MaterialType; } set { m.Data.MaterialType = value; m.Data = m.Data; } }
		}

		extension(ObservableName n)
		{
			public List<KeyStringValue> Aliases { get { return n.Data.Aliases; } }
		}
	}
}
