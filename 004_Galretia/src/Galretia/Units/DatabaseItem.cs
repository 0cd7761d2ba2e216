/*
 * Keeps a version counter on TDatabaseItem that goes up whenever an item collection in the shared
 * gateway model changes. SetItemModel must run first. It resets the counter, creates the lock and
 * subscribes to the model's property notifications. When a property reporting that a database
 * finished loading changes and its flag is true, GatewayPropertyChanged attaches
 * GatewayCollectionChanged to that database's Items collection. From then on, each collection
 * change raises the counter under a writer lock.
 */
using GalreTia.Gateway.Client;
using GalreTia.Gateway.Contracts.Remoting;
using GalreTia.Units;
using Borland.Delphi.Units;
using System.Threading;
namespace GalreTia.Units
{
	public sealed class DatabaseItem
	{
		internal static GalreTia.Gateway.Client.Delphi.Model GlobalModel;
		/// <summary>
		/// Created by SetItemModel, so it stays null until that call. A collection event arriving
		/// earlier would fail on the null lock.
		/// </summary>
		internal static ReaderWriterLock dbItemLock;
		static DatabaseItem()
		{
			Initialize();
		}
		internal static void GatewayCollectionChanged(global::System.Object sender, NotifyCollectionChangedEventArgs e)
		{
			// Waits up to 30000 ms (30 seconds). If the lock isn't granted in time,
			// ReaderWriterLock throws and the counter stays unchanged.
			dbItemLock.AcquireWriterLock(30000);
			try
			{
				TDatabaseItem.FDatabaseVersionIndex++;
			}
			finally
			{
				dbItemLock.ReleaseWriterLock();
			}
		}
		internal static void GatewayPropertyChanged(global::System.Object Sender, global::System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Each of the four checks compares the changed property's name with one loaded-flag
			// name; the call's result is tested against zero. A subscription is added only when
			// the matching flag on GlobalModel is true. A notification that a flag became false
			// adds nothing.
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(e.PropertyName, "ParametricSectionsLoaded") == 0)
			{
				if (GlobalModel.ParametricSectionsLoaded)
				{
					GlobalModel.ParametricSectionDatabase.Items.CollectionChanged += new GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler(GatewayCollectionChanged);
				}
			}
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(e.PropertyName, "CustomSectionsLoaded") == 0)
			{
				if (GlobalModel.CustomSectionsLoaded)
				{
					GlobalModel.CustomSectionDatabase.Items.CollectionChanged += new GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler(GatewayCollectionChanged);
				}
			}
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(e.PropertyName, "VariableSectionsLoaded") == 0)
			{
				if (GlobalModel.VariableSectionsLoaded)
				{
					GlobalModel.VariableSectionDatabase.Items.CollectionChanged += new GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler(GatewayCollectionChanged);
				}
			}
			if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(e.PropertyName, "MaterialsLoaded") == 0)
			{
				if (GlobalModel.MaterialsLoaded)
				{
					GlobalModel.MaterialDatabase.Items.CollectionChanged += new GalreTia.Gateway.Client.NotifyCollectionChangedEventHandler(GatewayCollectionChanged);
				}
			}
		}
		public static void SetItemModel(GalreTia.Gateway.Client.Delphi.Model model)
		{
			// The counter is reset and the lock replaced before the model is stored and
			// subscribed, so the first collection event finds a fresh lock and a zero counter.
			TDatabaseItem.FDatabaseVersionIndex = 0;
			dbItemLock = new ReaderWriterLock();
			GlobalModel = model;
			((GalreTia.Gateway.Client.Notifier)GlobalModel).PropertyChanged += new global::System.ComponentModel.PropertyChangedEventHandler(GatewayPropertyChanged);
		}
		public static void Initialize()
		{
		}
		private class UnitTypes
		{
			private TNameSearch TNameSearch;
			private IDatabaseItem IDatabaseItem;
			private TDatabaseItem TDatabaseItem;
		}
	}
}
