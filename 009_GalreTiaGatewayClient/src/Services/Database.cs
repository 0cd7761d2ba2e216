using System;
using System.Collections.Generic;
using System.Linq;
using GalreTia.Gateway.Client.DBRef;
using GalreTia.WCF;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Physical.Connections;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.Analysis.Geometry;
using GalreTia.Instrumentation;
using GalreTia.Gateway.Client.Data;

namespace GalreTia.Gateway.Client.Services
{

    /// <summary>
    /// Database Service
    /// </summary>
    public sealed class Database
    {
        private SimpleClientProxy<DatabaseServiceClient, IDatabaseService> _dbProxy;

        #region Events

        /// <summary>
        /// Error in connection
        /// </summary>
        public event EventHandler<ErrorEventArgs> ErrorReceived;

        /// <summary>
        /// Maps a service fault to an ErrorType and raises ErrorReceived; called for every error
        /// the proxy reports.
        /// </summary>
        internal void OnErrorReceived(Exception ex)
        {
            // With no subscribers the error is dropped here; the proxy's own handling still
            // applies.
            if(ErrorReceived != null)
            {
                // Anything not matched below is reported as a request error, so subscribers always
                // get a category.
                ErrorType et = ErrorType.Request;
                Type type = ex.GetType();

                // Only closed generic faults can be told apart here; a plain FaultException, a
                // communication failure or a timeout keeps the Request default.
                if (ex is System.ServiceModel.FaultException && type.IsGenericType)
                {
                    if (ex is System.ServiceModel.FaultException<DBRef.AuthenticationFault>)
                    {
                        et = ErrorType.Authentication;
                    }
                    else if (ex is System.ServiceModel.FaultException<DBRef.DataSourceFault>)
                    {
                        et = ErrorType.Database;
                    }
                    else if (ex is System.ServiceModel.FaultException<DBRef.RequestFault>)
                    {
                        et = ErrorType.Request;
                    }
                }

                // The exception's message is passed separately so handlers need not inspect the
                // exception, but the original is kept for type checks.
                ErrorReceived(this, new ErrorEventArgs(et, ex.Message, ex));
            }
        }
        #endregion

        #region Progress indicators

        internal int PercentageLoaded { get; set; }

        internal DatabaseChangeStatus DatabaseStatus { get; set; }
        #endregion

        /// <summary>
        /// Query if the database creation was completed succesfully.
        /// </summary>
        /// <returns>If true, successful.</returns>
        public bool IsDatabaseComplete()
        {
            // Lets callers check whether database creation finished before reading from it.
            return _dbProxy.ServiceRequest(proxy => { return proxy.IsDatabaseComplete(); }, "IsDatabaseComplete");
        }
        /// <summary>
        /// Creates a new instance of an Database
        /// </summary>
        /// <param name="client">Current GatewayClient</param>
        /// <param name="logger">Current Logger</param>
        public Database(GatewayClient client, ILogger logger)
        {
            // These headers go with every request so the service can tell which application is
            // calling.
            Dictionary<string, string> headers = new Dictionary<string, string>();
            // The client ID identifies this host instance across all requests from this proxy.
            headers["ClientID"] = client.ID.ToString();
            // The host type is sent as the login enum name after conversion by
            // Tools.ConvertLoginRef.
            headers["HostName"] = Tools.ConvertLoginRef(client.HostType).ToString();
            headers["Description"] = client.Description;
            // The Version header is left out entirely when no host version is set, rather than
            // sent empty.
            if (client.HostVersion != null)
            {
                headers["Version"] = client.HostVersion.ToString();
            }

            // Named pipe on localhost only, so the service must run on the same machine;
            // "netPipeDb" names the endpoint configuration the proxy uses.
            this._dbProxy = new SimpleClientProxy<DBRef.DatabaseServiceClient, DBRef.IDatabaseService>(logger,
                "netPipeDb",
                "net.pipe://localhost/Gateway/Database",
                headers);
            // Proxy errors are rerouted through OnErrorReceived so they are classified before
            // reaching subscribers.
            _dbProxy.ErrorReceived += (s, args) => { OnErrorReceived(args.GetException()); };
        }

        /// <summary>
        /// Gets the number of materials currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfMaterials()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfMaterials(); }, "GetNumberOfMaterials");
        }
        /// <summary>
        /// Loads all materials from the database.
        /// </summary>
        /// <returns>The list of materials.</returns>
        public List<Material> GetAllMaterials()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetMaterials(); }, "GetAllMaterials");
        }
        /// <summary>
        /// Loads a specific material from the database.
        /// </summary>
        /// <param name="id">The ID of the material.</param>
        /// <returns>The material.</returns>
        public Material GetMaterial(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetMaterial(id); }, "GetMaterial");
        }

        /// <summary>
        /// Loads a specific material from the database.
        /// </summary>
        /// <param name="id">The ID of the material.</param>
        /// <param name="version">The version of the material.</param>
        /// <returns>The material.</returns>
        public Material GetMaterial(Guid id, int version)
        {
            // Same operation name as the unversioned overload, so log entries from the two cannot
            // be told apart by name.
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldMaterial(id, version); }, "GetMaterial");
        }

        /// <summary>
        /// Loads a specific material from the database.
        /// </summary>
        /// <param name="id">The ID of the material.</param>
        /// <param name="version">The version of the material.</param>
        /// <returns>The material.</returns>
        public Data.MaterialItem GetMaterialItem(Guid id, int version)
        {
            // Loads the definition and its properties in one service call.
            return _dbProxy.ServiceRequest(proxy => {
                Data.MaterialItem item = new Data.MaterialItem();
                MaterialProperties properties = new MaterialProperties();
                // The properties arrive through the out parameter; the definition is the return
                // value.
                item.Definition = proxy.GetMaterialItem(id, version, out properties);
                // When the service returns properties they replace the item's own.
                if (item != null && properties != null)
                {
                    item.Properties = properties;
                }
                else if (item != null)
                {
                    // Without returned properties the existing properties are tied to this
                    // material by copying its ID.
                    item.Properties.MaterialID = item.ID;
                }
                // An item is always returned, even if the service gave no definition.
                return item;
            }, "GetMaterialItem");
        }

        /// <summary>
        /// Load information for all versions of material with specified ID.
        /// </summary>
        /// <param name="id">The ID of the material.</param>
        /// <returns>The material's version information.</returns>
        public List<VersionInformation> GetMaterialVersionInformation(Guid id)
        {
            List<VersionInformation> versions = new List<VersionInformation>();

            // One service call returns the whole history; each entry is copied into a client-side
            // VersionInformation.
            DatabaseItemHistory h = _dbProxy.ServiceRequest(proxy => { return proxy.GetMaterialHistory(id); }, "GetMaterialVersionInformation");
            if (h == null) { return versions; }
            // Entries keep the order the service returned them in.
            foreach (var item in h.Versions)
            {
                // The three hash codes are passed through unchanged so callers can compare
                // versions without loading them.
                VersionInformation v = new VersionInformation(item.Version, item.TimeStamp, item.HashCode, item.ContentHashCode, item.CriticalContentHashCode);
                versions.Add(v);
            }
            return versions;
        }

        /// <summary>
        /// Gets the properties for a specified material.
        /// </summary>
        /// <param name="id">The ID of the material.</param>
        /// <returns>The material's properties.</returns>
        public MaterialProperties GetMaterialProperties(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetMaterialProperties(id); }, "GetMaterialProperties");
        }

        /// <summary>
        /// Gets the properties for a specified material.
        /// </summary>
        /// <param name="id">The ID of the material.</param>
        /// <param name="version">The version of the material.</param>
        /// <returns>The material's properties.</returns>
        public MaterialProperties GetMaterialProperties(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldMaterialProperties(id, version); }, "GetMaterialProperties");
        }

        /// <summary>
        /// Saves a material.
        /// </summary>
        /// <param name="m">The material.</param>
        /// <param name="p">The material's properties.</param>
        public void SaveMaterial(Material m, MaterialProperties p)
        {
            // The material and its properties are sent together in one request.
            _dbProxy.ServiceRequest(proxy => { proxy.SaveMaterial(m, p); }, "SaveMaterial");
        }

        /// <summary>
        /// Saves a list of materials.
        /// </summary>
        /// <param name="mats">The list of materials.</param>
        /// <param name="props">The list of material's properties.</param>
        public void SaveMaterials(List<Material> mats, List<MaterialProperties> props)
        {
            // Both lists are sent as given in a single request; any pairing between them is up to
            // the service.
            _dbProxy.ServiceRequest(proxy => { proxy.SaveMaterials(mats, props); }, "SaveMaterials");
        }

        /// <summary>
        /// Gets the number of ParametricSections currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfParametricSections()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfParametricSections(); }, "GetNumberOfParametricSections");
        }
        /// <summary>
        /// Loads all ParametricSections from the database.
        /// </summary>
        /// <returns>The list of ParametricSections.</returns>
        public List<ParametricSection> GetAllParametricSections()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetParametricSections(); }, "GetAllParametricSections");
        }
        /// <summary>
        /// Loads a specific ParametricSection from the database.
        /// </summary>
        /// <param name="id">The ID of the ParametricSection.</param>
        /// <returns>The ParametricSection.</returns>
        public ParametricSection GetParametricSection(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetParametricSection(id); }, "GetParametricSection");
        }

        /// <summary>
        /// Loads a specific ParametricSection from the database.
        /// </summary>
        /// <param name="id">The ID of the ParametricSection.</param>
        /// <param name="version">The version of the ParametricSection.</param>
        /// <returns>The ParametricSection.</returns>
        public ParametricSection GetParametricSection(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldParametricSection(id, version); }, "GetParametricSection");
        }

        /// <summary>
        /// Loads a specific ParametricSection from the database.
        /// </summary>
        /// <param name="id">The ID of the ParametricSection.</param>
        /// <param name="version">The version of the ParametricSection.</param>
        /// <returns>The ParametricSection.</returns>
        public Data.ParametricSectionItem GetParametricSectionItem(Guid id, int version)
        {
            // Same pattern as GetMaterialItem, using SectionProperties and linking by SectionID.
            return _dbProxy.ServiceRequest(proxy => {
                Data.ParametricSectionItem item = new Data.ParametricSectionItem();
                SectionProperties properties;
                // The section properties come back through the out parameter.
                item.Definition = proxy.GetParametricSectionItem(id, version, out properties);
                if (item != null && properties != null)
                {
                    item.Properties = properties;
                }
                else if(item != null)
                {
                    // Without returned properties the existing properties are linked to this
                    // section by its ID.
                    item.Properties.SectionID = item.ID;
                }
                return item;
            }, "GetParametricSectionItem");
        }

        /// <summary>
        /// Load information for all versions of ParametricSection with specified ID.
        /// </summary>
        /// <param name="id">The ID of the ParametricSection.</param>
        /// <returns>The ParametricSection's version information.</returns>
        public List<VersionInformation> GetParametricSectionVersionInformation(Guid id)
        {
            List<VersionInformation> versions = new List<VersionInformation>();

            // History is fetched in one call and then converted entry by entry.
            DatabaseItemHistory h = _dbProxy.ServiceRequest(proxy => {
                return proxy.GetParametricSectionHistory(id);
            }, "GetParametricSectionVersionInformation");
            if (h == null) { return versions; }
            foreach (var item in h.Versions)
            {
                VersionInformation v = new VersionInformation(item.Version, item.TimeStamp, item.HashCode, item.ContentHashCode, item.CriticalContentHashCode);
                versions.Add(v);
            }
            return versions;
        }

        /// <summary>
        /// Saves a ParametricSection.
        /// </summary>
        /// <param name="m">The ParametricSection.</param>
        public void SaveParametricSection(ParametricSection m, SectionProperties p)
        {
            // The section and its cross-section properties are saved in one request.
            _dbProxy.ServiceRequest(proxy => { proxy.SaveParametricSection(m, p); }, "SaveParametricSection");
        }

        /// <summary>
        /// Saves a list of ParametricSections.
        /// </summary>
        /// <param name="s">The list of ParametricSections.</param>
        public void SaveParametricSections(List<ParametricSection> s, List<SectionProperties> p)
        {
            // Both lists are passed unchanged in one request.
            _dbProxy.ServiceRequest(proxy => { proxy.SaveParametricSections(s, p); }, "SaveParametricSections");
        }

        /// <summary>
        /// Gets the number of CustomSections currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfCustomSections()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfCustomSections(); }, "GetNumberOfCustomSections");
        }
        /// <summary>
        /// Loads all CustomSections from the database.
        /// </summary>
        /// <returns>The list of CustomSections.</returns>
        public List<CustomSection> GetAllCustomSections()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetCustomSections(); }, "GetAllCustomSections");
        }
        /// <summary>
        /// Loads a specific CustomSection from the database.
        /// </summary>
        /// <param name="id">The ID of the CustomSection.</param>
        /// <returns>The CustomSection.</returns>
        public CustomSection GetCustomSection(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetCustomSection(id); }, "GetCustomSection");
        }

        /// <summary>
        /// Load information for all versions of CustomSection with specified ID.
        /// </summary>
        /// <param name="id">The ID of the CustomSection.</param>
        /// <returns>The CustomSection's version information.</returns>
        public List<VersionInformation> GetCustomSectionVersionInformation(Guid id)
        {
            List<VersionInformation> versions = new List<VersionInformation>();

            DatabaseItemHistory h = _dbProxy.ServiceRequest(proxy => {
                return proxy.GetCustomSectionHistory(id);
        }, "GetCustomSectionVersionInformation");
            if (h == null) { return versions; }
            foreach (var item in h.Versions)
            {
                VersionInformation v = new VersionInformation(item.Version, item.TimeStamp, item.HashCode, item.ContentHashCode, item.CriticalContentHashCode);
                versions.Add(v);
            }
            return versions;
        }

        /// <summary>
        /// Loads a specific CustomSection from the database.
        /// </summary>
        /// <param name="id">The ID of the CustomSection.</param>
        /// <param name="version">The version of the CustomSection.</param>
        /// <returns>The CustomSection.</returns>
        public CustomSection GetCustomSection(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldCustomSection(id, version); }, "GetCustomSection");
        }

        /// <summary>
        /// Load a specific section by ID and version.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="version">The version of the section.</param>
        /// <returns>The section.</returns>
        public Data.CustomSectionItem GetCustomSectionItem(Guid id, int version)
        {
            // Same pattern as GetParametricSectionItem, for custom sections.
            return _dbProxy.ServiceRequest(proxy => {
                Data.CustomSectionItem item = new Data.CustomSectionItem();
                SectionProperties properties;
                item.Definition = proxy.GetCustomSectionItem(id, version, out properties);
                if (item != null && properties != null)
                {
                    item.Properties = properties;
                }
                else if (item != null)
                {
                    // Without returned properties the existing properties are linked to this
                    // section by its ID.
                    item.Properties.SectionID = item.ID;
                }
                return item;
            }, "GetCustomSectionItem");
        }

        /// <summary>
        /// Saves a CustomSection.
        /// </summary>
        /// <param name="m">The CustomSection.</param>
        public void SaveCustomSection(CustomSection m, SectionProperties p)
        {
            // The section and its properties are saved in one request.
            _dbProxy.ServiceRequest(proxy => { proxy.SaveCustomSection(m, p); }, "SaveCustomSection");
        }

        /// <summary>
        /// Saves a list of CustomSections.
        /// </summary>
        /// <param name="s">The list of CustomSections.</param>
        public void SaveCustomSections(List<CustomSection> s, List<SectionProperties> p)
        {
            // Both lists are passed unchanged in one request.
            _dbProxy.ServiceRequest(proxy => { proxy.SaveCustomSections(s, p); }, "SaveCustomSections");
        }

        /// <summary>
        /// Gets the number of VariableSections currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfVariableSections()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfVariableSections(); }, "GetNumberOfVariableSections");
        }
        /// <summary>
        /// Loads all VariableSections from the database.
        /// </summary>
        /// <returns>The list of VariableSections.</returns>
        public List<VariableSection> GetAllVariableSections()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetVariableSections(); }, "GetAllVariableSections");
        }
        /// <summary>
        /// Loads a specific VariableSection from the database.
        /// </summary>
        /// <param name="id">The ID of the VariableSection.</param>
        /// <returns>The VariableSection.</returns>
        public VariableSection GetVariableSection(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetVariableSection(id); }, "GetVariableSection");
        }

        /// <summary>
        /// Loads a specific VariableSection from the database.
        /// </summary>
        /// <param name="id">The ID of the VariableSection.</param>
        /// <param name="version">The version of the VariableSection.</param>
        /// <returns>The VariableSection.</returns>
        public VariableSection GetVariableSection(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldVariableSection(id, version); }, "GetVariableSection");
        }

        /// <summary>
        /// Load information for all versions of VariableSection with specified ID.
        /// </summary>
        /// <param name="id">The ID of the VariableSection.</param>
        /// <returns>The VariableSection's version information.</returns>
        public List<VersionInformation> GetVariableSectionVersionInformation(Guid id)
        {
            List<VersionInformation> versions = new List<VersionInformation>();

            DatabaseItemHistory h = _dbProxy.ServiceRequest(proxy => {
                return proxy.GetVariableSectionHistory(id);
            }, "GetVariableSectionVersionInformation");
            if (h == null) { return versions; }
            foreach (var item in h.Versions)
            {
                VersionInformation v = new VersionInformation(item.Version, item.TimeStamp, item.HashCode, item.ContentHashCode, item.CriticalContentHashCode);
                versions.Add(v);
            }
            return versions;
        }

        /// <summary>
        /// Saves a VariableSection.
        /// </summary>
        /// <param name="m">The VariableSection.</param>
        public void SaveVariableSection(VariableSection m)
        {
            // Variable sections are saved without separate properties.
            _dbProxy.ServiceRequest(proxy => { proxy.SaveVariableSection(m); }, "SaveVariableSection");
        }

        /// <summary>
        /// Saves a list of VariableSections.
        /// </summary>
        /// <param name="s">The list of VariableSections.</param>
        public void SaveVariableSections(List<VariableSection> s)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveVariableSections(s); }, "SaveVariableSections");
        }

        /// <summary>
        /// Gets the number of PlateSections currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfPlateSections()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfPlateSections(); }, "GetNumberOfPlateSections");
        }
        /// <summary>
        /// Loads all PlateSections from the database.
        /// </summary>
        /// <returns>The list of PlateSections.</returns>
        public List<PlateSection> GetAllPlateSections()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetPlateSections(); }, "GetAllPlateSections");
        }
        /// <summary>
        /// Loads a specific PlateSection from the database.
        /// </summary>
        /// <param name="id">The ID of the PlateSection.</param>
        /// <returns>The PlateSection.</returns>
        public PlateSection GetPlateSection(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetPlateSection(id); }, "GetPlateSection");
        }

        /// <summary>
        /// Loads a specific PlateSection from the database.
        /// </summary>
        /// <param name="id">The ID of the PlateSection.</param>
        /// <param name="version">The version of the PlateSection.</param>
        /// <returns>The PlateSection.</returns>
        public PlateSection GetPlateSection(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldPlateSection(id, version); }, "GetPlateSection");
        }

        /// <summary>
        /// Saves a PlateSection.
        /// </summary>
        /// <param name="m">The PlateSection.</param>
        public void SavePlateSection(PlateSection m)
        {
            // Plate sections are saved without separate properties.
            _dbProxy.ServiceRequest(proxy => { proxy.SavePlateSection(m); }, "SavePlateSection");
        }

        /// <summary>
        /// Saves a list of PlateSections.
        /// </summary>
        /// <param name="s">The list of PlateSections.</param>
        public void SavePlateSections(List<PlateSection> s)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SavePlateSections(s); }, "SavePlateSections");
        }

        /// <summary>
        /// Gets the cross sectioni properties for a specified section.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <returns>The section's properties.</returns>
        public SectionProperties GetSectionProperties(Guid id)
        {
            // Works for any section kind, since only the ID is passed.
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetSectionProperties(id); }, "GetSectionProperties");
        }
        /// <summary>
        /// Gets the cross sectioni properties for a specified section.
        /// </summary>
        /// <param name="id">The ID of the section.</param>
        /// <param name="version">The version of the section.</param>
        /// <returns>The section's properties.</returns>
        public SectionProperties GetSectionProperties(Guid id, int version)
        {
            // Returns the properties as stored for the given version.
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldSectionProperties(id, version); }, "GetSectionProperties");
        }

        /// <summary>
        /// Gets the number of AnchorBolts currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfAnchorBolts()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfAnchorBolts(); }, "GetNumberOfAnchorBolts");
        }
        /// <summary>
        /// Loads all AnchorBolts from the database.
        /// </summary>
        /// <returns>The list of AnchorBolts.</returns>
        public List<AnchorBolt> GetAllAnchorBolts()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetAnchorBolts(); }, "GetAllAnchorBolts");
        }
        /// <summary>
        /// Loads a specific AnchorBolt from the database.
        /// </summary>
        /// <param name="id">The ID of the AnchorBolt.</param>
        /// <returns>The AnchorBolt.</returns>
        public AnchorBolt GetAnchorBolt(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetAnchorBolt(id); }, "GetAnchorBolt");
        }

        /// <summary>
        /// Loads a specific AnchorBolt from the database.
        /// </summary>
        /// <param name="id">The ID of the AnchorBolt.</param>
        /// <param name="version">The version of the AnchorBolt.</param>
        /// <returns>The AnchorBolt.</returns>
        public AnchorBolt GetAnchorBolt(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldAnchorBolt(id, version); }, "GetAnchorBolt");
        }

        /// <summary>
        /// Load information for all versions of AnchorBolt with specified ID.
        /// </summary>
        /// <param name="id">The ID of the AnchorBolt.</param>
        /// <returns>The AnchorBolt's version information.</returns>
        public List<VersionInformation> GetAnchorBoltVersionInformation(Guid id)
        {
            List<VersionInformation> versions = new List<VersionInformation>();

            DatabaseItemHistory h = _dbProxy.ServiceRequest(proxy => {
                    return proxy.GetAnchorBoltHistory(id);
                }, "GetAnchorBoltVersionInformation");
            if (h == null) { return versions; }
            foreach (var item in h.Versions)
            {
                VersionInformation v = new VersionInformation(item.Version, item.TimeStamp, item.HashCode, item.ContentHashCode, item.CriticalContentHashCode);
                versions.Add(v);
            }
            return versions;
        }

        /// <summary>
        /// Saves an anchor bolt to the database.
        /// </summary>
        /// <param name="b">The anchor bolt</param>
        public void SaveAnchorBolt(AnchorBolt b)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveAnchorBolt(b); }, "SaveAnchorBolt");
        }

        /// <summary>
        /// Saves an list of anchor bolts to the database.
        /// </summary>
        /// <param name="b">The list of anchor bolts</param>
        public void SaveAnchorBolts(List<AnchorBolt> b)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveAnchorBolts(b); }, "SaveAnchorBolts");
        }

        /// <summary>
        /// Gets the number of Bolts currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfBolts()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfBolts(); }, "GetNumberOfBolts");
        }
        /// <summary>
        /// Loads all Bolts from the database.
        /// </summary>
        /// <returns>The list of Bolts.</returns>
        public List<Bolt> GetAllBolts()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetBolts(); }, "GetAllBolts");
        }
        /// <summary>
        /// Loads a specific Bolt from the database.
        /// </summary>
        /// <param name="id">The ID of the Bolt.</param>
        /// <returns>The Bolt.</returns>
        public Bolt GetBolt(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetBolt(id); }, "GetBolt");
        }

        /// <summary>
        /// Loads a specific Bolt from the database.
        /// </summary>
        /// <param name="id">The ID of the Bolt.</param>
        /// <param name="version">The version of the Bolt.</param>
        /// <returns>The Bolt.</returns>
        public Bolt GetBolt(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldBolt(id, version); }, "GetBolt");
        }

        /// <summary>
        /// Load information for all versions of Bolt with specified ID.
        /// </summary>
        /// <param name="id">The ID of the Bolt.</param>
        /// <returns>The Bolts' version information.</returns>
        public List<VersionInformation> GetBoltVersionInformation(Guid id)
        {
            List<VersionInformation> versions = new List<VersionInformation>();

            // History for the bolt is fetched in one call.
            DatabaseItemHistory h = _dbProxy.ServiceRequest(proxy => {
                return proxy.GetBoltHistory(id);
            }, "GetBoltVersionInformation");
            // A missing history gives an empty list instead of an error.
            if (h == null)
            {
                return versions;
            }
            foreach (var item in h.Versions)
            {
                VersionInformation v = new VersionInformation(item.Version, item.TimeStamp, item.HashCode, item.ContentHashCode, item.CriticalContentHashCode);
                versions.Add(v);
            }
            return versions;
        }

        /// <summary>
        /// Saves a bolt to the database.
        /// </summary>
        /// <param name="b">The bolt</param>
        public void SaveBolt(Bolt b)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveBolt(b); }, "SaveBolt");
        }

        /// <summary>
        /// Saves an list of bolts to the database.
        /// </summary>
        /// <param name="b">The list of bolts</param>
        public void SaveBolts(List<Bolt> b)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveBolts(b); }, "SaveBolts");
        }

        /// <summary>
        /// Gets the number of Nuts currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfNuts()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfNuts(); }, "GetNumberOfNuts");
        }
        /// <summary>
        /// Loads all Nuts from the database.
        /// </summary>
        /// <returns>The list of Nuts.</returns>
        public List<Nut> GetAllNuts()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNuts(); }, "GetAllNuts");
        }
        /// <summary>
        /// Loads a specific Nut from the database.
        /// </summary>
        /// <param name="id">The ID of the Nut.</param>
        /// <returns>The Nut.</returns>
        public Nut GetNut(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNut(id); }, "GetNut");
        }

        /// <summary>
        /// Loads a specific Nut from the database.
        /// </summary>
        /// <param name="id">The ID of the Nut.</param>
        /// <param name="version">The version of the Nut.</param>
        /// <returns>The Nut.</returns>
        public Nut GetNut(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldNut(id, version); }, "GetNut");
        }

        /// <summary>
        /// Load information for all versions of Nut with specified ID.
        /// </summary>
        /// <param name="id">The ID of the Nut.</param>
        /// <returns>The Nuts' version information.</returns>
        public List<VersionInformation> GetNutVersionInformation(Guid id)
        {
            List<VersionInformation> versions = new List<VersionInformation>();

            DatabaseItemHistory h = _dbProxy.ServiceRequest(proxy => {
                return proxy.GetNutHistory(id);
            }, "GetNutVersionInformation");
            if (h == null) { return versions; }
            foreach (var item in h.Versions)
            {
                VersionInformation v = new VersionInformation(item.Version, item.TimeStamp, item.HashCode, item.ContentHashCode, item.CriticalContentHashCode);
                versions.Add(v);
            }
            return versions;
        }

        /// <summary>
        /// Saves a nut to the database.
        /// </summary>
        /// <param name="n">The nut</param>
        public void SaveNut(Nut n)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveNut(n); }, "SaveNut");
        }

        /// <summary>
        /// Saves a list of nuts to the database.
        /// </summary>
        /// <param name="n">The list of nuts</param>
        public void SaveNuts(List<Nut> n)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveNuts(n); }, "SaveNuts");
        }

        /// <summary>
        /// Gets the number of Washers currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfWashers()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfWashers(); }, "GetNumberOfWashers");
        }
        /// <summary>
        /// Loads all Washers from the database.
        /// </summary>
        /// <returns>The list of Washers.</returns>
        public List<Washer> GetAllWashers()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetWashers(); }, "GetAllWashers");
        }
        /// <summary>
        /// Loads a specific Washer from the database.
        /// </summary>
        /// <param name="id">The ID of the Washer.</param>
        /// <returns>The Washer.</returns>
        public Washer GetWasher(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetWasher(id); }, "GetWasher");
        }

        /// <summary>
        /// Loads a specific Washer from the database.
        /// </summary>
        /// <param name="id">The ID of the Washer.</param>
        /// <param name="version">The version of the Washer.</param>
        /// <returns>The Washer.</returns>
        public Washer GetWasher(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldWasher(id, version); }, "GetWasher");
        }

        /// <summary>
        /// Load information for all versions of Washer with specified ID.
        /// </summary>
        /// <param name="id">The ID of the Washer.</param>
        /// <returns>The Washers' version information.</returns>
        public List<VersionInformation> GetWasherVersionInformation(Guid id)
        {
            List<VersionInformation> versions = new List<VersionInformation>();

            DatabaseItemHistory h = _dbProxy.ServiceRequest(proxy => {
                return proxy.GetWasherHistory(id);
            }, "GetWasherVersionInformation");
            if (h == null) { return versions; }
            foreach (var item in h.Versions)
            {
                VersionInformation v = new VersionInformation(item.Version, item.TimeStamp, item.HashCode, item.ContentHashCode, item.CriticalContentHashCode);
                versions.Add(v);
            }
            return versions;
        }

        /// <summary>
        /// Saves a washer to the database.
        /// </summary>
        /// <param name="w">The washer</param>
        public void SaveWasher(Washer w)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveWasher(w); }, "SaveWasher");
        }

        /// <summary>
        /// Saves an list of washers to the database.
        /// </summary>
        /// <param name="w">The list of washers</param>
        public void SaveWashers(List<Washer> w)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveWashers(w); }, "SaveWashers");
        }

        /// <summary>
        /// Gets the number of SoilProfiles currently in the database.
        /// </summary>
        /// <returns></returns>
        public int GetNumberOfSoilProfiles()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetNumberOfSoilProfiles(); }, "GetNumberOfSoilProfiles");
        }
        /// <summary>
        /// Loads all SoilProfiles from the database.
        /// </summary>
        public List<SoilProfile> GetAllSoilProfiles()
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetSoilProfiles(); }, "GetAllSoilProfiles");
        }
        /// <summary>
        /// Loads a specific SoilProfile from the database.
        /// </summary>
        public SoilProfile GetSoilProfile(Guid id)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetSoilProfile(id); }, "GetSoilProfile");
        }

        /// <summary>
        /// Loads a specific SoilProfile from the database.
        /// </summary>
        public SoilProfile GetSoilProfile(Guid id, int version)
        {
            return _dbProxy.ServiceRequest(proxy => { return proxy.GetOldSoilProfile(id, version); }, "GetSoilProfile");
        }

        /// <summary>
        /// Saves a SoilProfile to the database.
        /// </summary>
        /// <param name="p">The SoilProfile</param>
        public void SaveSoilProfile(SoilProfile p)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveSoilProfile(p); }, "SaveSoilProfile");
        }

        /// <summary>
        /// Saves an list of SoilProfiles to the database.
        /// </summary>
        /// <param name="p">The list of SoilProfiles</param>
        public void SaveSoilProfiles(List<SoilProfile> p)
        {
            _dbProxy.ServiceRequest(proxy => { proxy.SaveSoilProfiles(p); }, "SaveSoilProfiles");
        }

        /// <summary>
        /// Gets a list of all the section sets stored in the database.
        /// </summary>
        /// <returns>The list of sections sets.</returns>
        public List<ItemSet> GetSectionSets()
        {
            // The list is returned as received from the service.
            List<ItemSet> sets = _dbProxy.ServiceRequest(proxy => { return proxy.GetSectionSets(); }, "GetSectionSets");
            return sets;
        }
        /// <summary>
        /// Saves a section set to the database.
        /// </summary>
        /// <param name="set">The section set.</param>
        public void SaveSectionSet(ItemSet set)
        {
            // The whole set is sent in one request.
            _dbProxy.ServiceRequest(proxy => { proxy.SaveSectionSet(set); }, "SaveSectionSet");
        }

        /// <summary>
        /// Deletes a section set from the database.
        /// </summary>
        /// <param name="id">The id of the section set.</param>
        public void DeleteSectionSet(Guid id)
        {
            // The set is removed by ID alone.
            _dbProxy.ServiceRequest(proxy => { proxy.DeleteSectionSet(id); }, "DeleteSectionSet");
        }
    }
}
