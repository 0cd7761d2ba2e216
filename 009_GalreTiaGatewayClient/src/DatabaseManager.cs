/*
 * Holds one client-side Database service and a connection check, and builds and keeps two kinds of
 * data sources over them. Containers are built from a type-specific provider that is handed the
 * service, titled, loaded at once and stored; plate section libraries are built from delegates
 * that read, match, save and soft-delete items through the service, then registered and refreshed.
 * Stored objects can be looked up again by exact type, and Reset and RefreshAllDatabaseItems are
 * passed to every registered library but not to the containers. Section sets go straight to the
 * service.
 */
using GalreTia.Gateway.Client.DBRef;
using GalreTia.MVVM;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Physical.Connections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GalreTia.Gateway.Client
{
    public class DatabaseManager
    {
        /************************************************************************************/

        #region Fields

        /// <summary>
        /// Gets information about the connection to the database.
        /// </summary>
        private Func<bool> _isrunning;
        /// <summary>
        /// Gets the client-side database service.
        /// </summary>
        private GalreTia.Gateway.Client.Services.Database _dbengine;

        /// <summary>
        /// Gets all data libraries that are connected to the database.
        /// </summary>
        private List<IDatabaseLibrary> _libs;

        /// <summary>
        /// Gets all data containers that were added to the database manager.
        /// </summary>
        private List<IDataContainer> _containers;

        #endregion Fields

        /************************************************************************************/

        #region Constructor

        public DatabaseManager(GalreTia.Gateway.Client.Services.Database dbengine, Func<bool> checkdbconnected)
        {
            // Not called here: the delegate is handed to each plate section library, which can
            // then check the connection itself.
            _isrunning = checkdbconnected;
            _dbengine = dbengine;
            // Two separate lists: libraries are reset and refreshed by this class, containers are
            // only stored for lookup.
            _libs = new List<IDatabaseLibrary>();
            _containers = new List<IDataContainer>();
        }

        #endregion Constructor

        #region Methods

        #region DB engines

        /// <summary>
        /// Gets the section sets from the DB.
        /// </summary>
        public List<ItemSet> GetSectionSets()
        {
            // The section set calls use _dbengine without a null check, unlike the plate section
            // delegates further down.
            return _dbengine.GetSectionSets();
        }

        public void SetSectionSet(ItemSet set)
        {
            _dbengine.SaveSectionSet(set);
        }

        public void RemoveSectionSet(Guid ID)
        {
            _dbengine.DeleteSectionSet(ID);
        }

        #endregion DB engines

        #region Create Containers

        /// <summary>
        /// Each call makes a new provider and container, so calling it twice stores two material
        /// containers over the same service.
        /// </summary>
        public MaterialDataContainer AddMaterialLibrary(string title = "Material  database", DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            MaterialDataProvider mprovider = new MaterialDataProvider() { Database = _dbengine };
            MaterialDataContainer lib = new MaterialDataContainer(mprovider, itemmode);
            // The title is set before Load, and the container is stored only after Load returns;
            // if Load throws, nothing is stored.
            lib.Title = title;
            lib.Load();
            _containers.Add(lib);
            return lib;
        }
        /// <summary>
        /// Same provider, title, load and store order as AddMaterialLibrary.
        /// </summary>
        public ParametricSectionDataContainer AddParametricSectionLibrary(string title = "Parametric section database", DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            ParametricSectionDataProvider provider = new ParametricSectionDataProvider() { Database = _dbengine };
            ParametricSectionDataContainer lib = new ParametricSectionDataContainer(provider, itemmode);
            lib.Title = title;
            lib.Load();
            _containers.Add(lib);
            return lib;
        }
        /// <summary>
        /// Variable sections follow the same build, load and store order.
        /// </summary>
        public VariableSectionDataContainer AddVariableSectionLibrary(string title = "Variable section database", DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            VariableSectionDataProvider provider = new VariableSectionDataProvider() { Database = _dbengine };
            VariableSectionDataContainer lib = new VariableSectionDataContainer(provider, itemmode);
            lib.Title = title;
            lib.Load();
            _containers.Add(lib);
            return lib;
        }
        /// <summary>
        /// Custom sections follow the same build, load and store order.
        /// </summary>
        public CustomSectionDataContainer AddCustomSectionLibrary(string title = "Custom section database", DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            CustomSectionDataProvider provider = new CustomSectionDataProvider() { Database = _dbengine };
            CustomSectionDataContainer lib = new CustomSectionDataContainer(provider, itemmode);
            lib.Title = title;
            lib.Load();
            _containers.Add(lib);
            return lib;
        }
        /// <summary>
        /// Anchor bolt container, built and loaded like the others.
        /// </summary>
        public AnchorBoltDataContainer AddAnchorBoltLibrary(string title = "AnchorBolt  database", DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            AnchorBoltDataProvider provider = new AnchorBoltDataProvider() { Database = _dbengine };
            AnchorBoltDataContainer lib = new AnchorBoltDataContainer(provider, itemmode);
            lib.Title = title;
            lib.Load();
            _containers.Add(lib);
            return lib;
        }
        /// <summary>
        /// Bolt container, built and loaded like the others.
        /// </summary>
        public BoltDataContainer AddBoltLibrary(string title = "Bolt  database", DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            BoltDataProvider provider = new BoltDataProvider() { Database = _dbengine };
            BoltDataContainer lib = new BoltDataContainer(provider, itemmode);
            lib.Title = title;
            lib.Load();
            _containers.Add(lib);
            return lib;
        }
        /// <summary>
        /// Nut container, built and loaded like the others.
        /// </summary>
        public NutDataContainer AddNutLibrary(string title = "Nut  database", DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            NutDataProvider provider = new NutDataProvider() { Database = _dbengine };
            NutDataContainer lib = new NutDataContainer(provider, itemmode);
            lib.Title = title;
            lib.Load();
            _containers.Add(lib);
            return lib;
        }
        /// <summary>
        /// Washer container, built and loaded like the others.
        /// </summary>
        public WasherDataContainer AddWasherLibrary(string title = "Washer  database", DataContainerItemOptions itemmode = DataContainerItemOptions.OnRequest)
        {
            WasherDataProvider provider = new WasherDataProvider() { Database = _dbengine };
            WasherDataContainer lib = new WasherDataContainer(provider, itemmode);
            lib.Title = title;
            lib.Load();
            _containers.Add(lib);
            return lib;
        }

        #endregion Create Containers

        #region Create Libraries

        /// <summary>
        /// Short form: passes null for all four save and delete callbacks and both logging actions.
        /// </summary>
        public DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, GalreTia.Gateway.Client.Data.PlateSectionItem> AddPlateSectionLibrary(string title = "Plate section database", DatabaseItemOptions itemmode = DatabaseItemOptions.OnRequest)
        {
            return AddPlateSectionLibrary(title, itemmode, null, null, null, null, null, null);
        }
        /// <summary>
        /// Builds the library from delegates over _dbengine; the ones reading from the service
        /// return empty or null results when no service is set, instead of throwing.
        /// </summary>
        public DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, GalreTia.Gateway.Client.Data.PlateSectionItem> AddPlateSectionLibrary(string title, DatabaseItemOptions itemmode, Action<GalreTia.Gateway.Client.Data.PlateSectionItem> saveiteminprogram, Action<GalreTia.Gateway.Client.Data.PlateSectionItem> saveiteminproject, Action<GalreTia.Gateway.Client.Data.PlateSectionItem> deleteiteminprogram, Action<GalreTia.Gateway.Client.Data.PlateSectionItem> deleteiteminproject, Action<string> logDebug, Action<string> logTrace)
        {
            DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, GalreTia.Gateway.Client.Data.PlateSectionItem> lib = new DatabaseLibrary<PlateSectionOverviewItem, PlateSectionItem, GalreTia.Gateway.Client.Data.PlateSectionItem>(logDebug, logTrace, _isrunning,
                () =>
                {
                    List<PlateSectionOverviewItem> overviews = new List<PlateSectionOverviewItem>();
                    // Without a service the overview list stays empty rather than null.
                    if (_dbengine != null)
                    {
                        List<PlateSection> defs = _dbengine.GetAllPlateSections();
                        foreach (PlateSection def in defs)
                        {
                            // Overviews loaded from the service are marked as coming from the
                            // database.
                            PlateSectionOverviewItem overview = new PlateSectionOverviewItem(def)
                            { Location = ItemLocation.Database };
                            overviews.Add(overview);
                        }
                    }
                    return overviews;
                },
                item =>
                {
                    // Overviews built from an item are left without the Database location set by
                    // the bulk load.
                    return new PlateSectionOverviewItem(item.Definition);
                },
                (Guid id) =>
                {
                    // Null is returned both when there is no service and when the service finds no
                    // plate section for the ID.
                    GalreTia.Gateway.Client.Data.PlateSectionItem data = null;
                    if (_dbengine != null)
                    {
                        PlateSection def = _dbengine.GetPlateSection(id);
                        if (def != null)
                        {
                            data = new GalreTia.Gateway.Client.Data.PlateSectionItem()
                            { Definition = def };
                        }
                    }
                    return data;
                },
                (o, data) =>
                {
                    // An overview matches data only when both ID and Version agree; for example,
                    // the same ID at version 3 against version 4 does not match.
                    return o.ID == data.Definition.ID && o.Version == data.Definition.Version;
                },
                (item) =>
                {
                    // Saving to the database is skipped without a service; the program and project
                    // savers are the caller's delegates.
                    if (_dbengine != null)
                    {
                        _dbengine.SavePlateSection(item.Definition);
                    }
                },
                saveiteminprogram,
                saveiteminproject,
                (item) =>
                {
                    if (_dbengine != null)
                    {
                        // Deleting marks the definition Deleted and saves it, so the record stays
                        // in the database with a changed status.
                        item.Definition.Status = DatabaseStatus.Deleted;
                        _dbengine.SavePlateSection(item.Definition);
                    }
                },
                deleteiteminprogram,
                deleteiteminproject,
                itemmode)
            { Title = title };
            // Registering also triggers the library's first refresh from the database.
            AddCustomLibrary(lib);
            return lib;
        }


        public void AddCustomLibrary(IDatabaseLibrary lib)
        {
            // No check for duplicates: the same library added twice is refreshed and reset twice.
            _libs.Add(lib);
            lib.RefreshAllDatabaseItems();
        }

        #endregion Create Libraries

        #region Get Libraries

        public List<DatabaseLibrary<TOverview, TItem, TItemData>> GetLibrary<TOverview, TItem, TItemData>()
            where TOverview : IOverviewItem, new()
            where TItem : NotifyObject<TItemData>, new()
            where TItemData : Data.IDatabaseLibraryItemData<TItemData>, new()
        {
            List<DatabaseLibrary<TOverview, TItem, TItemData>> libs = new List<DatabaseLibrary<TOverview, TItem, TItemData>>();
            foreach (var lib in _libs)
            {
                // Exact type comparison, so a library whose type derives from this DatabaseLibrary
                // is not returned; the result is empty when nothing matches.
                if (lib.GetType() == typeof(DatabaseLibrary<TOverview, TItem, TItemData>))
                {
                    libs.Add(lib as DatabaseLibrary<TOverview, TItem, TItemData>);
                }
            }
            return libs;
        }

        public List<IDataContainer> GetContainer<TContainer>() where TContainer: Notifier, IDataContainer
        {
            List<IDataContainer> vms = new List<IDataContainer>();
            foreach (var vm in _containers)
            {
                // Also an exact type match; matches are returned as IDataContainer and must be
                // cast by the caller.
                if (vm.GetType() == typeof(TContainer))
                {
                    vms.Add(vm);
                }
            }
            return vms;
        }

        #endregion Get Libraries

        #region Refresh

        /// <summary>
        /// Only the registered libraries are reset; containers are not touched.
        /// </summary>
        public void Reset()
        {
            foreach (IDatabaseLibrary lib in _libs)
            {
                lib.Reset();
            }
        }
        /// <summary>
        /// Refreshes every registered library in the order it was added; containers are not
        /// refreshed here.
        /// </summary>
        public void RefreshAllDatabaseItems()
        {
            foreach (IDatabaseLibrary lib in _libs)
            {
                lib.RefreshAllDatabaseItems();
            }
        }

        #endregion Refresh

        #endregion Methods

        /************************************************************************************/
    }
}
