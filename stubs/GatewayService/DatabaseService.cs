// Stand-in for the local gateway service: the Database contract. Every kind of item is kept in
// memory with all its versions (and properties); a save stores a new version and tells the other
// clients (materials and sections) through the Login callback. Unknown IDs give null. The plate
// list leaves out plates whose status is Deleted: the client's plate library lists what it gets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GalreTia.GARNONIX;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.Analysis.Geometry;
using GalreTia.GARNONIX.General;
using GalreTia.GARNONIX.Physical;
using GalreTia.GARNONIX.Physical.Connections;
using GalreTia.Gateway.Client.DBRef;
using L = GalreTia.Gateway.Client.LoginRef;

namespace GatewayStub
{
    public partial class GatewayService : IDatabaseService
    {
        /// <summary>The versions of each item of one kind, oldest first, each with its properties.</summary>
        private class Store<T> where T : DatabaseObject<T>
        {
            private readonly Dictionary<Guid, List<Tuple<T, object>>> _items = new Dictionary<Guid, List<Tuple<T, object>>>();
            private readonly bool _withProperties;

            public Store(bool withProperties) { _withProperties = withProperties; }

            private static Guid Id(T item) { return item.ID; }

            /// <summary>Stores the item as the next version, stamped with a later time than the one before.</summary>
            public Guid Save(T item, object properties)
            {
                lock (_items)
                {
                    var copy = (T)item.Clone();
                    if (!_items.TryGetValue(Id(copy), out var list)) _items[Id(copy)] = list = new List<Tuple<T, object>>();
                    var now = DateTime.UtcNow;
                    if (list.Count > 0 && now <= list[list.Count - 1].Item1.LastChanged) now = list[list.Count - 1].Item1.LastChanged.AddTicks(1);
                    copy.Version = list.Count + 1;
                    copy.LastChanged = now;
                    list.Add(Tuple.Create(copy, (properties as ICloneable)?.Clone()));
                    return Id(copy);
                }
            }

            private Tuple<T, object> Find(Guid id, int version)
            {
                lock (_items)
                {
                    if (!_items.TryGetValue(id, out var list) || list.Count == 0) return null;
                    return version < 0 ? list[list.Count - 1] : list.FirstOrDefault(e => e.Item1.Version == version);
                }
            }

            public T Get(Guid id, int version = -1) { return Find(id, version)?.Item1; }
            public object Properties(Guid id, int version = -1) { return Find(id, version)?.Item2; }
            public bool Has(Guid id) { lock (_items) return _items.ContainsKey(id); }
            public int Count { get { lock (_items) return _items.Count; } }
            public List<T> All() { lock (_items) return _items.Values.Select(l => l[l.Count - 1].Item1).ToList(); }

            /// <summary>The versions with the hashes the client's items give (with their properties where the kind has them).</summary>
            public DatabaseItemHistory History(Guid id)
            {
                var versions = new List<DatabaseItemVersion>();
                lock (_items)
                    if (_items.TryGetValue(id, out var list))
                        foreach (var e in list)
                            versions.Add(new DatabaseItemVersion
                            {
                                Version = e.Item1.Version,
                                TimeStamp = e.Item1.LastChanged,
                                HashCode = _withProperties ? e.Item1.DatabaseHashCode(e.Item2) : e.Item1.GetStaticHashCode(),
                                ContentHashCode = _withProperties ? e.Item1.DatabaseContentHashCode(e.Item2) : e.Item1.GetContentHashCode(),
                                CriticalContentHashCode = _withProperties ? e.Item1.DatabaseCriticalContentHashCode(e.Item2) : e.Item1.GetCriticalContentHashCode(),
                            });
                return new DatabaseItemHistory { Versions = versions };
            }
        }

        private readonly Store<Material> _materials = new Store<Material>(true);
        private readonly Store<ParametricSection> _parametricSections = new Store<ParametricSection>(true);
        private readonly Store<CustomSection> _customSections = new Store<CustomSection>(true);
        private readonly Store<VariableSection> _variableSections = new Store<VariableSection>(false);
        private readonly Store<PlateSection> _plateSections = new Store<PlateSection>(false);
        private readonly Store<AnchorBolt> _anchorBolts = new Store<AnchorBolt>(false);
        private readonly Store<Bolt> _bolts = new Store<Bolt>(false);
        private readonly Store<Nut> _nuts = new Store<Nut>(false);
        private readonly Store<Washer> _washers = new Store<Washer>(false);
        private readonly Dictionary<Guid, List<SoilProfile>> _soilProfiles = new Dictionary<Guid, List<SoilProfile>>();
        private readonly Dictionary<Guid, ItemSet> _sectionSets = new Dictionary<Guid, ItemSet>();

        /// <summary>Tells the other clients which materials or sections changed.</summary>
        private void NotifyChanged(L.ElementKey key, IEnumerable<Guid> ids)
        {
            SendToOthers(L.MessageHeader.NotifyDatabaseChanged, Chapter(L.Category.DatabaseChange, ids.Select(id => new L.KeyValuePair { Key = key, Value = id }).ToArray()));
        }

        public bool IsDatabaseComplete() { return true; }

        public SectionProperties GetSectionProperties(Guid id) { return (SectionProperties)(_parametricSections.Properties(id) ?? _customSections.Properties(id)); }
        public SectionProperties GetOldSectionProperties(Guid id, int version) { return (SectionProperties)(_parametricSections.Has(id) ? _parametricSections.Properties(id, version) : _customSections.Properties(id, version)); }

        public List<ItemSet> GetSectionSets() { lock (_sectionSets) return _sectionSets.Values.ToList(); }
        public void SaveSectionSet(ItemSet set) { lock (_sectionSets) _sectionSets[set.ID] = set; }
        public void DeleteSectionSet(Guid id) { lock (_sectionSets) _sectionSets.Remove(id); }

        public int GetNumberOfSoilProfiles() { lock (_soilProfiles) return _soilProfiles.Count; }
        public List<SoilProfile> GetSoilProfiles() { lock (_soilProfiles) return _soilProfiles.Values.Select(l => l[l.Count - 1]).ToList(); }
        public SoilProfile GetSoilProfile(Guid id) { lock (_soilProfiles) return _soilProfiles.TryGetValue(id, out var l) ? l[l.Count - 1] : null; }
        public SoilProfile GetOldSoilProfile(Guid id, int version) { lock (_soilProfiles) return _soilProfiles.TryGetValue(id, out var l) && version >= 1 && version <= l.Count ? l[version - 1] : null; }
        public void SaveSoilProfile(SoilProfile profile)
        {
            lock (_soilProfiles)
            {
                if (!_soilProfiles.TryGetValue(profile.ID, out var l)) _soilProfiles[profile.ID] = l = new List<SoilProfile>();
                l.Add(profile);
            }
        }
        public void SaveSoilProfiles(List<SoilProfile> profiles) { foreach (var p in profiles) SaveSoilProfile(p); }

        public int GetNumberOfMaterials() { return _materials.Count; }
        public List<Material> GetMaterials() { return _materials.All(); }
        public DatabaseItemHistory GetMaterialHistory(Guid id) { return _materials.History(id); }
        public Material GetMaterial(Guid id) { return _materials.Get(id); }
        public Material GetOldMaterial(Guid id, int version) { return _materials.Get(id, version); }
        public MaterialProperties GetMaterialProperties(Guid id) { return (MaterialProperties)_materials.Properties(id); }
        public MaterialProperties GetOldMaterialProperties(Guid id, int version) { return (MaterialProperties)_materials.Properties(id, version); }
        public GetMaterialItemResponse GetMaterialItem(GetMaterialItemRequest request) { return new GetMaterialItemResponse { GetMaterialItemResult = _materials.Get(request.id, request.version), props = (MaterialProperties)_materials.Properties(request.id, request.version) }; }
        public void SaveMaterial(Material mat, MaterialProperties props) { _materials.Save(mat, props); NotifyChanged(L.ElementKey.MaterialID, new[] { mat.ID }); }
        public void SaveMaterials(List<Material> materials, List<MaterialProperties> props) { for (int i = 0; i < materials.Count; i++) _materials.Save(materials[i], props != null && i < props.Count ? props[i] : null); NotifyChanged(L.ElementKey.MaterialID, materials.Select(x => x.ID)); }
        public int GetNumberOfParametricSections() { return _parametricSections.Count; }
        public List<ParametricSection> GetParametricSections() { return _parametricSections.All(); }
        public DatabaseItemHistory GetParametricSectionHistory(Guid id) { return _parametricSections.History(id); }
        public ParametricSection GetParametricSection(Guid id) { return _parametricSections.Get(id); }
        public ParametricSection GetOldParametricSection(Guid id, int version) { return _parametricSections.Get(id, version); }
        public GetParametricSectionItemResponse GetParametricSectionItem(GetParametricSectionItemRequest request) { return new GetParametricSectionItemResponse { GetParametricSectionItemResult = _parametricSections.Get(request.id, request.version), props = (SectionProperties)_parametricSections.Properties(request.id, request.version) }; }
        public void SaveParametricSection(ParametricSection sect, SectionProperties props) { _parametricSections.Save(sect, props); NotifyChanged(L.ElementKey.SectionID, new[] { sect.ID }); }
        public void SaveParametricSections(List<ParametricSection> sections, List<SectionProperties> props) { for (int i = 0; i < sections.Count; i++) _parametricSections.Save(sections[i], props != null && i < props.Count ? props[i] : null); NotifyChanged(L.ElementKey.SectionID, sections.Select(x => x.ID)); }
        public int GetNumberOfCustomSections() { return _customSections.Count; }
        public List<CustomSection> GetCustomSections() { return _customSections.All(); }
        public DatabaseItemHistory GetCustomSectionHistory(Guid id) { return _customSections.History(id); }
        public CustomSection GetCustomSection(Guid id) { return _customSections.Get(id); }
        public CustomSection GetOldCustomSection(Guid id, int version) { return _customSections.Get(id, version); }
        public GetCustomSectionItemResponse GetCustomSectionItem(GetCustomSectionItemRequest request) { return new GetCustomSectionItemResponse { GetCustomSectionItemResult = _customSections.Get(request.id, request.version), props = (SectionProperties)_customSections.Properties(request.id, request.version) }; }
        public void SaveCustomSection(CustomSection sect, SectionProperties props) { _customSections.Save(sect, props); NotifyChanged(L.ElementKey.SectionID, new[] { sect.ID }); }
        public void SaveCustomSections(List<CustomSection> sections, List<SectionProperties> props) { for (int i = 0; i < sections.Count; i++) _customSections.Save(sections[i], props != null && i < props.Count ? props[i] : null); NotifyChanged(L.ElementKey.SectionID, sections.Select(x => x.ID)); }
        public int GetNumberOfVariableSections() { return _variableSections.Count; }
        public List<VariableSection> GetVariableSections() { return _variableSections.All(); }
        public DatabaseItemHistory GetVariableSectionHistory(Guid id) { return _variableSections.History(id); }
        public VariableSection GetVariableSection(Guid id) { return _variableSections.Get(id); }
        public VariableSection GetOldVariableSection(Guid id, int version) { return _variableSections.Get(id, version); }
        public void SaveVariableSection(VariableSection sect) { _variableSections.Save(sect, null); NotifyChanged(L.ElementKey.SectionID, new[] { sect.ID }); }
        public void SaveVariableSections(List<VariableSection> sections) { foreach (var x in sections) _variableSections.Save(x, null); NotifyChanged(L.ElementKey.SectionID, sections.Select(x => x.ID)); }
        public int GetNumberOfPlateSections() { return _plateSections.Count; }
        public List<PlateSection> GetPlateSections() { return _plateSections.All().Where(x => x.Status != DatabaseStatus.Deleted).ToList(); }
        public DatabaseItemHistory GetPlateSectionHistory(Guid id) { return _plateSections.History(id); }
        public PlateSection GetPlateSection(Guid id) { return _plateSections.Get(id); }
        public PlateSection GetOldPlateSection(Guid id, int version) { return _plateSections.Get(id, version); }
        public void SavePlateSection(PlateSection sect) { _plateSections.Save(sect, null); NotifyChanged(L.ElementKey.SectionID, new[] { sect.ID }); }
        public void SavePlateSections(List<PlateSection> sections) { foreach (var x in sections) _plateSections.Save(x, null); NotifyChanged(L.ElementKey.SectionID, sections.Select(x => x.ID)); }
        public int GetNumberOfAnchorBolts() { return _anchorBolts.Count; }
        public List<AnchorBolt> GetAnchorBolts() { return _anchorBolts.All(); }
        public DatabaseItemHistory GetAnchorBoltHistory(Guid id) { return _anchorBolts.History(id); }
        public AnchorBolt GetAnchorBolt(Guid id) { return _anchorBolts.Get(id); }
        public AnchorBolt GetOldAnchorBolt(Guid id, int version) { return _anchorBolts.Get(id, version); }
        public void SaveAnchorBolt(AnchorBolt bolt) { _anchorBolts.Save(bolt, null); }
        public void SaveAnchorBolts(List<AnchorBolt> bolts) { foreach (var x in bolts) _anchorBolts.Save(x, null); }
        public int GetNumberOfBolts() { return _bolts.Count; }
        public List<Bolt> GetBolts() { return _bolts.All(); }
        public DatabaseItemHistory GetBoltHistory(Guid id) { return _bolts.History(id); }
        public Bolt GetBolt(Guid id) { return _bolts.Get(id); }
        public Bolt GetOldBolt(Guid id, int version) { return _bolts.Get(id, version); }
        public void SaveBolt(Bolt bolt) { _bolts.Save(bolt, null); }
        public void SaveBolts(List<Bolt> bolts) { foreach (var x in bolts) _bolts.Save(x, null); }
        public int GetNumberOfNuts() { return _nuts.Count; }
        public List<Nut> GetNuts() { return _nuts.All(); }
        public DatabaseItemHistory GetNutHistory(Guid id) { return _nuts.History(id); }
        public Nut GetNut(Guid id) { return _nuts.Get(id); }
        public Nut GetOldNut(Guid id, int version) { return _nuts.Get(id, version); }
        public void SaveNut(Nut nut) { _nuts.Save(nut, null); }
        public void SaveNuts(List<Nut> nuts) { foreach (var x in nuts) _nuts.Save(x, null); }
        public int GetNumberOfWashers() { return _washers.Count; }
        public List<Washer> GetWashers() { return _washers.All(); }
        public DatabaseItemHistory GetWasherHistory(Guid id) { return _washers.History(id); }
        public Washer GetWasher(Guid id) { return _washers.Get(id); }
        public Washer GetOldWasher(Guid id, int version) { return _washers.Get(id, version); }
        public void SaveWasher(Washer washer) { _washers.Save(washer, null); }
        public void SaveWashers(List<Washer> washers) { foreach (var x in washers) _washers.Save(x, null); }

        public Task<bool> IsDatabaseCompleteAsync() { return Task.FromResult(IsDatabaseComplete()); }
        public Task<int> GetNumberOfMaterialsAsync() { return Task.FromResult(GetNumberOfMaterials()); }
        public Task<List<Material>> GetMaterialsAsync() { return Task.FromResult(GetMaterials()); }
        public Task<DatabaseItemHistory> GetMaterialHistoryAsync(Guid id) { return Task.FromResult(GetMaterialHistory(id)); }
        public Task<Material> GetMaterialAsync(Guid id) { return Task.FromResult(GetMaterial(id)); }
        public Task<Material> GetOldMaterialAsync(Guid id, int version) { return Task.FromResult(GetOldMaterial(id, version)); }
        public Task<GetMaterialItemResponse> GetMaterialItemAsync(GetMaterialItemRequest request) { return Task.FromResult(GetMaterialItem(request)); }
        public Task<MaterialProperties> GetMaterialPropertiesAsync(Guid id) { return Task.FromResult(GetMaterialProperties(id)); }
        public Task<MaterialProperties> GetOldMaterialPropertiesAsync(Guid id, int version) { return Task.FromResult(GetOldMaterialProperties(id, version)); }
        public Task<List<ItemSet>> GetSectionSetsAsync() { return Task.FromResult(GetSectionSets()); }
        public Task<int> GetNumberOfParametricSectionsAsync() { return Task.FromResult(GetNumberOfParametricSections()); }
        public Task<List<ParametricSection>> GetParametricSectionsAsync() { return Task.FromResult(GetParametricSections()); }
        public Task<DatabaseItemHistory> GetParametricSectionHistoryAsync(Guid id) { return Task.FromResult(GetParametricSectionHistory(id)); }
        public Task<ParametricSection> GetParametricSectionAsync(Guid id) { return Task.FromResult(GetParametricSection(id)); }
        public Task<ParametricSection> GetOldParametricSectionAsync(Guid id, int version) { return Task.FromResult(GetOldParametricSection(id, version)); }
        public Task<GetParametricSectionItemResponse> GetParametricSectionItemAsync(GetParametricSectionItemRequest request) { return Task.FromResult(GetParametricSectionItem(request)); }
        public Task<int> GetNumberOfCustomSectionsAsync() { return Task.FromResult(GetNumberOfCustomSections()); }
        public Task<List<CustomSection>> GetCustomSectionsAsync() { return Task.FromResult(GetCustomSections()); }
        public Task<DatabaseItemHistory> GetCustomSectionHistoryAsync(Guid id) { return Task.FromResult(GetCustomSectionHistory(id)); }
        public Task<CustomSection> GetCustomSectionAsync(Guid id) { return Task.FromResult(GetCustomSection(id)); }
        public Task<CustomSection> GetOldCustomSectionAsync(Guid id, int version) { return Task.FromResult(GetOldCustomSection(id, version)); }
        public Task<GetCustomSectionItemResponse> GetCustomSectionItemAsync(GetCustomSectionItemRequest request) { return Task.FromResult(GetCustomSectionItem(request)); }
        public Task<int> GetNumberOfVariableSectionsAsync() { return Task.FromResult(GetNumberOfVariableSections()); }
        public Task<List<VariableSection>> GetVariableSectionsAsync() { return Task.FromResult(GetVariableSections()); }
        public Task<DatabaseItemHistory> GetVariableSectionHistoryAsync(Guid id) { return Task.FromResult(GetVariableSectionHistory(id)); }
        public Task<VariableSection> GetVariableSectionAsync(Guid id) { return Task.FromResult(GetVariableSection(id)); }
        public Task<VariableSection> GetOldVariableSectionAsync(Guid id, int version) { return Task.FromResult(GetOldVariableSection(id, version)); }
        public Task<int> GetNumberOfPlateSectionsAsync() { return Task.FromResult(GetNumberOfPlateSections()); }
        public Task<List<PlateSection>> GetPlateSectionsAsync() { return Task.FromResult(GetPlateSections()); }
        public Task<DatabaseItemHistory> GetPlateSectionHistoryAsync(Guid id) { return Task.FromResult(GetPlateSectionHistory(id)); }
        public Task<PlateSection> GetPlateSectionAsync(Guid id) { return Task.FromResult(GetPlateSection(id)); }
        public Task<PlateSection> GetOldPlateSectionAsync(Guid id, int version) { return Task.FromResult(GetOldPlateSection(id, version)); }
        public Task<SectionProperties> GetSectionPropertiesAsync(Guid id) { return Task.FromResult(GetSectionProperties(id)); }
        public Task<SectionProperties> GetOldSectionPropertiesAsync(Guid id, int version) { return Task.FromResult(GetOldSectionProperties(id, version)); }
        public Task<int> GetNumberOfAnchorBoltsAsync() { return Task.FromResult(GetNumberOfAnchorBolts()); }
        public Task<List<AnchorBolt>> GetAnchorBoltsAsync() { return Task.FromResult(GetAnchorBolts()); }
        public Task<DatabaseItemHistory> GetAnchorBoltHistoryAsync(Guid id) { return Task.FromResult(GetAnchorBoltHistory(id)); }
        public Task<AnchorBolt> GetAnchorBoltAsync(Guid id) { return Task.FromResult(GetAnchorBolt(id)); }
        public Task<AnchorBolt> GetOldAnchorBoltAsync(Guid id, int version) { return Task.FromResult(GetOldAnchorBolt(id, version)); }
        public Task<int> GetNumberOfBoltsAsync() { return Task.FromResult(GetNumberOfBolts()); }
        public Task<List<Bolt>> GetBoltsAsync() { return Task.FromResult(GetBolts()); }
        public Task<DatabaseItemHistory> GetBoltHistoryAsync(Guid id) { return Task.FromResult(GetBoltHistory(id)); }
        public Task<Bolt> GetBoltAsync(Guid id) { return Task.FromResult(GetBolt(id)); }
        public Task<Bolt> GetOldBoltAsync(Guid id, int version) { return Task.FromResult(GetOldBolt(id, version)); }
        public Task<int> GetNumberOfNutsAsync() { return Task.FromResult(GetNumberOfNuts()); }
        public Task<List<Nut>> GetNutsAsync() { return Task.FromResult(GetNuts()); }
        public Task<DatabaseItemHistory> GetNutHistoryAsync(Guid id) { return Task.FromResult(GetNutHistory(id)); }
        public Task<Nut> GetNutAsync(Guid id) { return Task.FromResult(GetNut(id)); }
        public Task<Nut> GetOldNutAsync(Guid id, int version) { return Task.FromResult(GetOldNut(id, version)); }
        public Task<int> GetNumberOfWashersAsync() { return Task.FromResult(GetNumberOfWashers()); }
        public Task<List<Washer>> GetWashersAsync() { return Task.FromResult(GetWashers()); }
        public Task<DatabaseItemHistory> GetWasherHistoryAsync(Guid id) { return Task.FromResult(GetWasherHistory(id)); }
        public Task<Washer> GetWasherAsync(Guid id) { return Task.FromResult(GetWasher(id)); }
        public Task<Washer> GetOldWasherAsync(Guid id, int version) { return Task.FromResult(GetOldWasher(id, version)); }
        public Task<int> GetNumberOfSoilProfilesAsync() { return Task.FromResult(GetNumberOfSoilProfiles()); }
        public Task<List<SoilProfile>> GetSoilProfilesAsync() { return Task.FromResult(GetSoilProfiles()); }
        public Task<SoilProfile> GetSoilProfileAsync(Guid id) { return Task.FromResult(GetSoilProfile(id)); }
        public Task<SoilProfile> GetOldSoilProfileAsync(Guid id, int version) { return Task.FromResult(GetOldSoilProfile(id, version)); }
        public Task SaveMaterialAsync(Material mat, MaterialProperties props) { SaveMaterial(mat, props); return Task.CompletedTask; }
        public Task SaveMaterialsAsync(List<Material> materials, List<MaterialProperties> props) { SaveMaterials(materials, props); return Task.CompletedTask; }
        public Task SaveParametricSectionAsync(ParametricSection sect, SectionProperties props) { SaveParametricSection(sect, props); return Task.CompletedTask; }
        public Task SaveParametricSectionsAsync(List<ParametricSection> sections, List<SectionProperties> props) { SaveParametricSections(sections, props); return Task.CompletedTask; }
        public Task SaveCustomSectionAsync(CustomSection sect, SectionProperties props) { SaveCustomSection(sect, props); return Task.CompletedTask; }
        public Task SaveCustomSectionsAsync(List<CustomSection> sections, List<SectionProperties> props) { SaveCustomSections(sections, props); return Task.CompletedTask; }
        public Task SaveVariableSectionAsync(VariableSection sect) { SaveVariableSection(sect); return Task.CompletedTask; }
        public Task SaveVariableSectionsAsync(List<VariableSection> sections) { SaveVariableSections(sections); return Task.CompletedTask; }
        public Task SavePlateSectionAsync(PlateSection sect) { SavePlateSection(sect); return Task.CompletedTask; }
        public Task SavePlateSectionsAsync(List<PlateSection> sections) { SavePlateSections(sections); return Task.CompletedTask; }
        public Task SaveAnchorBoltAsync(AnchorBolt bolt) { SaveAnchorBolt(bolt); return Task.CompletedTask; }
        public Task SaveAnchorBoltsAsync(List<AnchorBolt> bolts) { SaveAnchorBolts(bolts); return Task.CompletedTask; }
        public Task SaveBoltAsync(Bolt bolt) { SaveBolt(bolt); return Task.CompletedTask; }
        public Task SaveBoltsAsync(List<Bolt> bolts) { SaveBolts(bolts); return Task.CompletedTask; }
        public Task SaveNutAsync(Nut nut) { SaveNut(nut); return Task.CompletedTask; }
        public Task SaveNutsAsync(List<Nut> nuts) { SaveNuts(nuts); return Task.CompletedTask; }
        public Task SaveWasherAsync(Washer washer) { SaveWasher(washer); return Task.CompletedTask; }
        public Task SaveWashersAsync(List<Washer> washers) { SaveWashers(washers); return Task.CompletedTask; }
        public Task SaveSectionSetAsync(ItemSet set) { SaveSectionSet(set); return Task.CompletedTask; }
        public Task DeleteSectionSetAsync(Guid id) { DeleteSectionSet(id); return Task.CompletedTask; }
        public Task SaveSoilProfileAsync(SoilProfile profile) { SaveSoilProfile(profile); return Task.CompletedTask; }
        public Task SaveSoilProfilesAsync(List<SoilProfile> profiles) { SaveSoilProfiles(profiles); return Task.CompletedTask; }
    }
}
