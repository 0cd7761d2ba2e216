// The gateway model as 004's import adapters and change counter use it (GalreTia.Gateway.Client.Delphi):
// a facade over the libraries of 009's DatabaseManager, with their conflicts, items and loaded flags.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace GalreTia.Gateway.Contracts.Remoting
{
	/// <summary>A change of a library's item list, as the gateway model hands it on.</summary>
	public class NotifyCollectionChangedEventArgs : EventArgs
	{
		public readonly System.Collections.Specialized.NotifyCollectionChangedEventArgs Change;
		public NotifyCollectionChangedEventArgs(System.Collections.Specialized.NotifyCollectionChangedEventArgs change) { Change = change; }
	}
}

namespace GalreTia.Gateway.Client
{
	public delegate void NotifyCollectionChangedEventHandler(object sender, Contracts.Remoting.NotifyCollectionChangedEventArgs e);

	/// <summary>The base of the gateway's observable objects: raises PropertyChanged.</summary>
	public class Notifier : GalreTia.MVVM.Notifier
	{
		protected void Changed(string propertyName) { OnPropertyChanged(propertyName); }
	}
}

namespace GalreTia.Gateway.Client.Delphi
{
	/// <summary>A library's item list: tells of each change.</summary>
	public class ItemCollection
	{
		private readonly INotifyCollectionChanged FItems;
		private readonly Dictionary<Client.NotifyCollectionChangedEventHandler, System.Collections.Specialized.NotifyCollectionChangedEventHandler> FHandlers =
			new Dictionary<Client.NotifyCollectionChangedEventHandler, System.Collections.Specialized.NotifyCollectionChangedEventHandler>();

		internal ItemCollection(INotifyCollectionChanged items) { FItems = items; }

		public event Client.NotifyCollectionChangedEventHandler CollectionChanged
		{
			add
			{
				System.Collections.Specialized.NotifyCollectionChangedEventHandler h = (s, e) => value(s, new Contracts.Remoting.NotifyCollectionChangedEventArgs(e));
				FHandlers[value] = h;
				FItems.CollectionChanged += h;
			}
			remove
			{
				if (FHandlers.TryGetValue(value, out var h)) { FItems.CollectionChanged -= h; FHandlers.Remove(value); }
			}
		}
	}

	/// <summary>A gateway library: its unresolved import conflicts, its items, and the resolution of a conflict.</summary>
	public class Library<TConflict>
	{
		private readonly Func<ObservableCollection<TConflict>> FConflicts;
		private readonly Action<TConflict, Client.ConflictSolution> FResolve;
		public readonly ItemCollection Items;

		internal Library(Func<ObservableCollection<TConflict>> conflicts, Action<TConflict, Client.ConflictSolution> resolve, INotifyCollectionChanged items)
		{
			FConflicts = conflicts; FResolve = resolve; Items = new ItemCollection(items);
		}

		public ObservableCollection<TConflict> UnresolvedConflicts { get { return FConflicts(); } }

		/// <summary>
		/// Resolves the conflict: keeping the existing version takes the existing item, the proposed
		/// version (or replacing the existing one) updates it, a new name adds the item as new.
		/// </summary>
		public void ResolveConflict(TConflict conflict, GalreTia.ConflictSolution solution)
		{
			FResolve(conflict, Map(solution));
		}

		internal static Client.ConflictSolution Map(GalreTia.ConflictSolution solution)
		{
			switch (solution)
			{
				case GalreTia.ConflictSolution.KeepExistingVersion: return Client.ConflictSolution.ChangeToExisting;
				case GalreTia.ConflictSolution.ProposeNewName: return Client.ConflictSolution.AddAsNew;
				default: return Client.ConflictSolution.UpdateExisting;
			}
		}
	}

	/// <summary>The gateway's material and section libraries of a database manager, and whether each is loaded.</summary>
	public class Model : Client.Notifier
	{
		public readonly Library<MaterialDataContainer.ContainerConflict> MaterialDatabase;
		public readonly Library<ParametricSectionDataContainer.ContainerConflict> ParametricSectionDatabase;
		public readonly Library<CustomSectionDataContainer.ContainerConflict> CustomSectionDatabase;
		public readonly Library<VariableSectionDataContainer.ContainerConflict> VariableSectionDatabase;
		private readonly MaterialDataContainer FMaterials;
		private readonly ParametricSectionDataContainer FParametric;
		private readonly CustomSectionDataContainer FCustom;
		private readonly VariableSectionDataContainer FVariable;

		public Model(MaterialDataContainer materials, ParametricSectionDataContainer parametric, CustomSectionDataContainer custom, VariableSectionDataContainer variable)
		{
			FMaterials = materials; FParametric = parametric; FCustom = custom; FVariable = variable;
			if (materials != null)
				MaterialDatabase = new Library<MaterialDataContainer.ContainerConflict>(() => materials.UnresolvedConflicts, materials.ResolveConflict, materials.Items);
			if (parametric != null)
				ParametricSectionDatabase = new Library<ParametricSectionDataContainer.ContainerConflict>(() => parametric.UnresolvedConflicts, parametric.ResolveConflict, parametric.Items);
			if (custom != null)
				CustomSectionDatabase = new Library<CustomSectionDataContainer.ContainerConflict>(() => custom.UnresolvedConflicts, custom.ResolveConflict, custom.Items);
			if (variable != null)
				VariableSectionDatabase = new Library<VariableSectionDataContainer.ContainerConflict>(() => variable.UnresolvedConflicts, variable.ResolveConflict, variable.Items);
			Watch(materials, "MaterialsLoaded");
			Watch(parametric, "ParametricSectionsLoaded");
			Watch(custom, "CustomSectionsLoaded");
			Watch(variable, "VariableSectionsLoaded");
		}

		private void Watch(INotifyPropertyChanged container, string flag)
		{
			if (container != null)
				container.PropertyChanged += (s, e) => { if (e.PropertyName == "DatabaseLoaded") Changed(flag); };
		}

		public bool MaterialsLoaded { get { return FMaterials != null && FMaterials.DatabaseLoaded; } }
		public bool ParametricSectionsLoaded { get { return FParametric != null && FParametric.DatabaseLoaded; } }
		public bool CustomSectionsLoaded { get { return FCustom != null && FCustom.DatabaseLoaded; } }
		public bool VariableSectionsLoaded { get { return FVariable != null && FVariable.DatabaseLoaded; } }
	}
}
