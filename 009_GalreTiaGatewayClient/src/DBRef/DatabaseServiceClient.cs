namespace GalreTia.Gateway.Client.DBRef {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class DatabaseServiceClient : System.ServiceModel.ClientBase<IDatabaseService>, IDatabaseService {
        
        public DatabaseServiceClient() {
        }
        
        public DatabaseServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DatabaseServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DatabaseServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DatabaseServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public bool IsDatabaseComplete() {
            return base.Channel.IsDatabaseComplete();
        }
        
        public System.Threading.Tasks.Task<bool> IsDatabaseCompleteAsync() {
            return base.Channel.IsDatabaseCompleteAsync();
        }
        
        public int GetNumberOfMaterials() {
            return base.Channel.GetNumberOfMaterials();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfMaterialsAsync() {
            return base.Channel.GetNumberOfMaterialsAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Material> GetMaterials() {
            return base.Channel.GetMaterials();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Material>> GetMaterialsAsync() {
            return base.Channel.GetMaterialsAsync();
        }
        
        public DatabaseItemHistory GetMaterialHistory(System.Guid id) {
            return base.Channel.GetMaterialHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetMaterialHistoryAsync(System.Guid id) {
            return base.Channel.GetMaterialHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Material GetMaterial(System.Guid id) {
            return base.Channel.GetMaterial(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Material> GetMaterialAsync(System.Guid id) {
            return base.Channel.GetMaterialAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Material GetOldMaterial(System.Guid id, int version) {
            return base.Channel.GetOldMaterial(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Material> GetOldMaterialAsync(System.Guid id, int version) {
            return base.Channel.GetOldMaterialAsync(id, version);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetMaterialItemResponse IDatabaseService.GetMaterialItem(GetMaterialItemRequest request) {
            return base.Channel.GetMaterialItem(request);
        }

        public GalreTia.GARNONIX.Physical.Material GetMaterialItem(System.Guid id, int version, out GalreTia.GARNONIX.Analysis.MaterialProperties props) {
            GetMaterialItemRequest inValue = new GetMaterialItemRequest();
            inValue.id = id;
            inValue.version = version;
            GetMaterialItemResponse retVal = ((IDatabaseService)(this)).GetMaterialItem(inValue);
            props = retVal.props;
            return retVal.GetMaterialItemResult;
        }
        
        public System.Threading.Tasks.Task<GetMaterialItemResponse> GetMaterialItemAsync(GetMaterialItemRequest request) {
            return base.Channel.GetMaterialItemAsync(request);
        }
        
        public GalreTia.GARNONIX.Analysis.MaterialProperties GetMaterialProperties(System.Guid id) {
            return base.Channel.GetMaterialProperties(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Analysis.MaterialProperties> GetMaterialPropertiesAsync(System.Guid id) {
            return base.Channel.GetMaterialPropertiesAsync(id);
        }
        
        public GalreTia.GARNONIX.Analysis.MaterialProperties GetOldMaterialProperties(System.Guid id, int version) {
            return base.Channel.GetOldMaterialProperties(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Analysis.MaterialProperties> GetOldMaterialPropertiesAsync(System.Guid id, int version) {
            return base.Channel.GetOldMaterialPropertiesAsync(id, version);
        }
        
        public System.Collections.Generic.List<ItemSet> GetSectionSets() {
            return base.Channel.GetSectionSets();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<ItemSet>> GetSectionSetsAsync() {
            return base.Channel.GetSectionSetsAsync();
        }
        
        public int GetNumberOfParametricSections() {
            return base.Channel.GetNumberOfParametricSections();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfParametricSectionsAsync() {
            return base.Channel.GetNumberOfParametricSectionsAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.ParametricSection> GetParametricSections() {
            return base.Channel.GetParametricSections();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.ParametricSection>> GetParametricSectionsAsync() {
            return base.Channel.GetParametricSectionsAsync();
        }
        
        public DatabaseItemHistory GetParametricSectionHistory(System.Guid id) {
            return base.Channel.GetParametricSectionHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetParametricSectionHistoryAsync(System.Guid id) {
            return base.Channel.GetParametricSectionHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.ParametricSection GetParametricSection(System.Guid id) {
            return base.Channel.GetParametricSection(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.ParametricSection> GetParametricSectionAsync(System.Guid id) {
            return base.Channel.GetParametricSectionAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.ParametricSection GetOldParametricSection(System.Guid id, int version) {
            return base.Channel.GetOldParametricSection(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.ParametricSection> GetOldParametricSectionAsync(System.Guid id, int version) {
            return base.Channel.GetOldParametricSectionAsync(id, version);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetParametricSectionItemResponse IDatabaseService.GetParametricSectionItem(GetParametricSectionItemRequest request) {
            return base.Channel.GetParametricSectionItem(request);
        }
        
        public GalreTia.GARNONIX.Physical.ParametricSection GetParametricSectionItem(System.Guid id, int version, out GalreTia.GARNONIX.Analysis.SectionProperties props) {
            GetParametricSectionItemRequest inValue = new GetParametricSectionItemRequest();
            inValue.id = id;
            inValue.version = version;
            GetParametricSectionItemResponse retVal = ((IDatabaseService)(this)).GetParametricSectionItem(inValue);
            props = retVal.props;
            return retVal.GetParametricSectionItemResult;
        }
        
        public System.Threading.Tasks.Task<GetParametricSectionItemResponse> GetParametricSectionItemAsync(GetParametricSectionItemRequest request) {
            return base.Channel.GetParametricSectionItemAsync(request);
        }
        
        public int GetNumberOfCustomSections() {
            return base.Channel.GetNumberOfCustomSections();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfCustomSectionsAsync() {
            return base.Channel.GetNumberOfCustomSectionsAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.CustomSection> GetCustomSections() {
            return base.Channel.GetCustomSections();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.CustomSection>> GetCustomSectionsAsync() {
            return base.Channel.GetCustomSectionsAsync();
        }
        
        public DatabaseItemHistory GetCustomSectionHistory(System.Guid id) {
            return base.Channel.GetCustomSectionHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetCustomSectionHistoryAsync(System.Guid id) {
            return base.Channel.GetCustomSectionHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.CustomSection GetCustomSection(System.Guid id) {
            return base.Channel.GetCustomSection(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.CustomSection> GetCustomSectionAsync(System.Guid id) {
            return base.Channel.GetCustomSectionAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.CustomSection GetOldCustomSection(System.Guid id, int version) {
            return base.Channel.GetOldCustomSection(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.CustomSection> GetOldCustomSectionAsync(System.Guid id, int version) {
            return base.Channel.GetOldCustomSectionAsync(id, version);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetCustomSectionItemResponse IDatabaseService.GetCustomSectionItem(GetCustomSectionItemRequest request) {
            return base.Channel.GetCustomSectionItem(request);
        }
        
        public GalreTia.GARNONIX.Physical.CustomSection GetCustomSectionItem(System.Guid id, int version, out GalreTia.GARNONIX.Analysis.SectionProperties props) {
            GetCustomSectionItemRequest inValue = new GetCustomSectionItemRequest();
            inValue.id = id;
            inValue.version = version;
            GetCustomSectionItemResponse retVal = ((IDatabaseService)(this)).GetCustomSectionItem(inValue);
            props = retVal.props;
            return retVal.GetCustomSectionItemResult;
        }
        
        public System.Threading.Tasks.Task<GetCustomSectionItemResponse> GetCustomSectionItemAsync(GetCustomSectionItemRequest request) {
            return base.Channel.GetCustomSectionItemAsync(request);
        }
        
        public int GetNumberOfVariableSections() {
            return base.Channel.GetNumberOfVariableSections();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfVariableSectionsAsync() {
            return base.Channel.GetNumberOfVariableSectionsAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.VariableSection> GetVariableSections() {
            return base.Channel.GetVariableSections();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.VariableSection>> GetVariableSectionsAsync() {
            return base.Channel.GetVariableSectionsAsync();
        }
        
        public DatabaseItemHistory GetVariableSectionHistory(System.Guid id) {
            return base.Channel.GetVariableSectionHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetVariableSectionHistoryAsync(System.Guid id) {
            return base.Channel.GetVariableSectionHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.VariableSection GetVariableSection(System.Guid id) {
            return base.Channel.GetVariableSection(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.VariableSection> GetVariableSectionAsync(System.Guid id) {
            return base.Channel.GetVariableSectionAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.VariableSection GetOldVariableSection(System.Guid id, int version) {
            return base.Channel.GetOldVariableSection(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.VariableSection> GetOldVariableSectionAsync(System.Guid id, int version) {
            return base.Channel.GetOldVariableSectionAsync(id, version);
        }
        
        public int GetNumberOfPlateSections() {
            return base.Channel.GetNumberOfPlateSections();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfPlateSectionsAsync() {
            return base.Channel.GetNumberOfPlateSectionsAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.PlateSection> GetPlateSections() {
            return base.Channel.GetPlateSections();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.PlateSection>> GetPlateSectionsAsync() {
            return base.Channel.GetPlateSectionsAsync();
        }
        
        public DatabaseItemHistory GetPlateSectionHistory(System.Guid id) {
            return base.Channel.GetPlateSectionHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetPlateSectionHistoryAsync(System.Guid id) {
            return base.Channel.GetPlateSectionHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.PlateSection GetPlateSection(System.Guid id) {
            return base.Channel.GetPlateSection(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.PlateSection> GetPlateSectionAsync(System.Guid id) {
            return base.Channel.GetPlateSectionAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.PlateSection GetOldPlateSection(System.Guid id, int version) {
            return base.Channel.GetOldPlateSection(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.PlateSection> GetOldPlateSectionAsync(System.Guid id, int version) {
            return base.Channel.GetOldPlateSectionAsync(id, version);
        }
        
        public GalreTia.GARNONIX.Analysis.SectionProperties GetSectionProperties(System.Guid id) {
            return base.Channel.GetSectionProperties(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Analysis.SectionProperties> GetSectionPropertiesAsync(System.Guid id) {
            return base.Channel.GetSectionPropertiesAsync(id);
        }
        
        public GalreTia.GARNONIX.Analysis.SectionProperties GetOldSectionProperties(System.Guid id, int version) {
            return base.Channel.GetOldSectionProperties(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Analysis.SectionProperties> GetOldSectionPropertiesAsync(System.Guid id, int version) {
            return base.Channel.GetOldSectionPropertiesAsync(id, version);
        }
        
        public int GetNumberOfAnchorBolts() {
            return base.Channel.GetNumberOfAnchorBolts();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfAnchorBoltsAsync() {
            return base.Channel.GetNumberOfAnchorBoltsAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.AnchorBolt> GetAnchorBolts() {
            return base.Channel.GetAnchorBolts();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.AnchorBolt>> GetAnchorBoltsAsync() {
            return base.Channel.GetAnchorBoltsAsync();
        }
        
        public DatabaseItemHistory GetAnchorBoltHistory(System.Guid id) {
            return base.Channel.GetAnchorBoltHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetAnchorBoltHistoryAsync(System.Guid id) {
            return base.Channel.GetAnchorBoltHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Connections.AnchorBolt GetAnchorBolt(System.Guid id) {
            return base.Channel.GetAnchorBolt(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Connections.AnchorBolt> GetAnchorBoltAsync(System.Guid id) {
            return base.Channel.GetAnchorBoltAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Connections.AnchorBolt GetOldAnchorBolt(System.Guid id, int version) {
            return base.Channel.GetOldAnchorBolt(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Connections.AnchorBolt> GetOldAnchorBoltAsync(System.Guid id, int version) {
            return base.Channel.GetOldAnchorBoltAsync(id, version);
        }
        
        public int GetNumberOfBolts() {
            return base.Channel.GetNumberOfBolts();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfBoltsAsync() {
            return base.Channel.GetNumberOfBoltsAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Bolt> GetBolts() {
            return base.Channel.GetBolts();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Bolt>> GetBoltsAsync() {
            return base.Channel.GetBoltsAsync();
        }
        
        public DatabaseItemHistory GetBoltHistory(System.Guid id) {
            return base.Channel.GetBoltHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetBoltHistoryAsync(System.Guid id) {
            return base.Channel.GetBoltHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Connections.Bolt GetBolt(System.Guid id) {
            return base.Channel.GetBolt(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Connections.Bolt> GetBoltAsync(System.Guid id) {
            return base.Channel.GetBoltAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Connections.Bolt GetOldBolt(System.Guid id, int version) {
            return base.Channel.GetOldBolt(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Connections.Bolt> GetOldBoltAsync(System.Guid id, int version) {
            return base.Channel.GetOldBoltAsync(id, version);
        }
        
        public int GetNumberOfNuts() {
            return base.Channel.GetNumberOfNuts();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfNutsAsync() {
            return base.Channel.GetNumberOfNutsAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Nut> GetNuts() {
            return base.Channel.GetNuts();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Nut>> GetNutsAsync() {
            return base.Channel.GetNutsAsync();
        }
        
        public DatabaseItemHistory GetNutHistory(System.Guid id) {
            return base.Channel.GetNutHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetNutHistoryAsync(System.Guid id) {
            return base.Channel.GetNutHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Connections.Nut GetNut(System.Guid id) {
            return base.Channel.GetNut(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Connections.Nut> GetNutAsync(System.Guid id) {
            return base.Channel.GetNutAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Connections.Nut GetOldNut(System.Guid id, int version) {
            return base.Channel.GetOldNut(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Connections.Nut> GetOldNutAsync(System.Guid id, int version) {
            return base.Channel.GetOldNutAsync(id, version);
        }
        
        public int GetNumberOfWashers() {
            return base.Channel.GetNumberOfWashers();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfWashersAsync() {
            return base.Channel.GetNumberOfWashersAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Washer> GetWashers() {
            return base.Channel.GetWashers();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Washer>> GetWashersAsync() {
            return base.Channel.GetWashersAsync();
        }
        
        public DatabaseItemHistory GetWasherHistory(System.Guid id) {
            return base.Channel.GetWasherHistory(id);
        }
        
        public System.Threading.Tasks.Task<DatabaseItemHistory> GetWasherHistoryAsync(System.Guid id) {
            return base.Channel.GetWasherHistoryAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Connections.Washer GetWasher(System.Guid id) {
            return base.Channel.GetWasher(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Connections.Washer> GetWasherAsync(System.Guid id) {
            return base.Channel.GetWasherAsync(id);
        }
        
        public GalreTia.GARNONIX.Physical.Connections.Washer GetOldWasher(System.Guid id, int version) {
            return base.Channel.GetOldWasher(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Physical.Connections.Washer> GetOldWasherAsync(System.Guid id, int version) {
            return base.Channel.GetOldWasherAsync(id, version);
        }
        
        public int GetNumberOfSoilProfiles() {
            return base.Channel.GetNumberOfSoilProfiles();
        }
        
        public System.Threading.Tasks.Task<int> GetNumberOfSoilProfilesAsync() {
            return base.Channel.GetNumberOfSoilProfilesAsync();
        }
        
        public System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.Geometry.SoilProfile> GetSoilProfiles() {
            return base.Channel.GetSoilProfiles();
        }
        
        public System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.Geometry.SoilProfile>> GetSoilProfilesAsync() {
            return base.Channel.GetSoilProfilesAsync();
        }
        
        public GalreTia.GARNONIX.Analysis.Geometry.SoilProfile GetSoilProfile(System.Guid id) {
            return base.Channel.GetSoilProfile(id);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Analysis.Geometry.SoilProfile> GetSoilProfileAsync(System.Guid id) {
            return base.Channel.GetSoilProfileAsync(id);
        }
        
        public GalreTia.GARNONIX.Analysis.Geometry.SoilProfile GetOldSoilProfile(System.Guid id, int version) {
            return base.Channel.GetOldSoilProfile(id, version);
        }
        
        public System.Threading.Tasks.Task<GalreTia.GARNONIX.Analysis.Geometry.SoilProfile> GetOldSoilProfileAsync(System.Guid id, int version) {
            return base.Channel.GetOldSoilProfileAsync(id, version);
        }
        
        public void SaveMaterial(GalreTia.GARNONIX.Physical.Material mat, GalreTia.GARNONIX.Analysis.MaterialProperties props) {
            base.Channel.SaveMaterial(mat, props);
        }
        
        public System.Threading.Tasks.Task SaveMaterialAsync(GalreTia.GARNONIX.Physical.Material mat, GalreTia.GARNONIX.Analysis.MaterialProperties props) {
            return base.Channel.SaveMaterialAsync(mat, props);
        }
        
        public void SaveMaterials(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Material> materials, System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.MaterialProperties> props) {
            base.Channel.SaveMaterials(materials, props);
        }
        
        public System.Threading.Tasks.Task SaveMaterialsAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Material> materials, System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.MaterialProperties> props) {
            return base.Channel.SaveMaterialsAsync(materials, props);
        }
        
        public void SaveParametricSection(GalreTia.GARNONIX.Physical.ParametricSection sect, GalreTia.GARNONIX.Analysis.SectionProperties props) {
            base.Channel.SaveParametricSection(sect, props);
        }
        
        public System.Threading.Tasks.Task SaveParametricSectionAsync(GalreTia.GARNONIX.Physical.ParametricSection sect, GalreTia.GARNONIX.Analysis.SectionProperties props) {
            return base.Channel.SaveParametricSectionAsync(sect, props);
        }
        
        public void SaveParametricSections(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.ParametricSection> sections, System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.SectionProperties> props) {
            base.Channel.SaveParametricSections(sections, props);
        }
        
        public System.Threading.Tasks.Task SaveParametricSectionsAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.ParametricSection> sections, System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.SectionProperties> props) {
            return base.Channel.SaveParametricSectionsAsync(sections, props);
        }
        
        public void SaveCustomSection(GalreTia.GARNONIX.Physical.CustomSection sect, GalreTia.GARNONIX.Analysis.SectionProperties props) {
            base.Channel.SaveCustomSection(sect, props);
        }
        
        public System.Threading.Tasks.Task SaveCustomSectionAsync(GalreTia.GARNONIX.Physical.CustomSection sect, GalreTia.GARNONIX.Analysis.SectionProperties props) {
            return base.Channel.SaveCustomSectionAsync(sect, props);
        }
        
        public void SaveCustomSections(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.CustomSection> sections, System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.SectionProperties> props) {
            base.Channel.SaveCustomSections(sections, props);
        }
        
        public System.Threading.Tasks.Task SaveCustomSectionsAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.CustomSection> sections, System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.SectionProperties> props) {
            return base.Channel.SaveCustomSectionsAsync(sections, props);
        }
        
        public void SaveVariableSection(GalreTia.GARNONIX.Physical.VariableSection sect) {
            base.Channel.SaveVariableSection(sect);
        }
        
        public System.Threading.Tasks.Task SaveVariableSectionAsync(GalreTia.GARNONIX.Physical.VariableSection sect) {
            return base.Channel.SaveVariableSectionAsync(sect);
        }
        
        public void SaveVariableSections(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.VariableSection> sections) {
            base.Channel.SaveVariableSections(sections);
        }
        
        public System.Threading.Tasks.Task SaveVariableSectionsAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.VariableSection> sections) {
            return base.Channel.SaveVariableSectionsAsync(sections);
        }
        
        public void SavePlateSection(GalreTia.GARNONIX.Physical.PlateSection sect) {
            base.Channel.SavePlateSection(sect);
        }
        
        public System.Threading.Tasks.Task SavePlateSectionAsync(GalreTia.GARNONIX.Physical.PlateSection sect) {
            return base.Channel.SavePlateSectionAsync(sect);
        }
        
        public void SavePlateSections(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.PlateSection> sections) {
            base.Channel.SavePlateSections(sections);
        }
        
        public System.Threading.Tasks.Task SavePlateSectionsAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.PlateSection> sections) {
            return base.Channel.SavePlateSectionsAsync(sections);
        }
        
        public void SaveAnchorBolt(GalreTia.GARNONIX.Physical.Connections.AnchorBolt bolt) {
            base.Channel.SaveAnchorBolt(bolt);
        }
        
        public System.Threading.Tasks.Task SaveAnchorBoltAsync(GalreTia.GARNONIX.Physical.Connections.AnchorBolt bolt) {
            return base.Channel.SaveAnchorBoltAsync(bolt);
        }
        
        public void SaveAnchorBolts(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.AnchorBolt> bolts) {
            base.Channel.SaveAnchorBolts(bolts);
        }
        
        public System.Threading.Tasks.Task SaveAnchorBoltsAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.AnchorBolt> bolts) {
            return base.Channel.SaveAnchorBoltsAsync(bolts);
        }
        
        public void SaveBolt(GalreTia.GARNONIX.Physical.Connections.Bolt bolt) {
            base.Channel.SaveBolt(bolt);
        }
        
        public System.Threading.Tasks.Task SaveBoltAsync(GalreTia.GARNONIX.Physical.Connections.Bolt bolt) {
            return base.Channel.SaveBoltAsync(bolt);
        }
        
        public void SaveBolts(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Bolt> bolts) {
            base.Channel.SaveBolts(bolts);
        }
        
        public System.Threading.Tasks.Task SaveBoltsAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Bolt> bolts) {
            return base.Channel.SaveBoltsAsync(bolts);
        }
        
        public void SaveNut(GalreTia.GARNONIX.Physical.Connections.Nut nut) {
            base.Channel.SaveNut(nut);
        }
        
        public System.Threading.Tasks.Task SaveNutAsync(GalreTia.GARNONIX.Physical.Connections.Nut nut) {
            return base.Channel.SaveNutAsync(nut);
        }
        
        public void SaveNuts(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Nut> nuts) {
            base.Channel.SaveNuts(nuts);
        }
        
        public System.Threading.Tasks.Task SaveNutsAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Nut> nuts) {
            return base.Channel.SaveNutsAsync(nuts);
        }
        
        public void SaveWasher(GalreTia.GARNONIX.Physical.Connections.Washer washer) {
            base.Channel.SaveWasher(washer);
        }
        
        public System.Threading.Tasks.Task SaveWasherAsync(GalreTia.GARNONIX.Physical.Connections.Washer washer) {
            return base.Channel.SaveWasherAsync(washer);
        }
        
        public void SaveWashers(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Washer> washers) {
            base.Channel.SaveWashers(washers);
        }
        
        public System.Threading.Tasks.Task SaveWashersAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Physical.Connections.Washer> washers) {
            return base.Channel.SaveWashersAsync(washers);
        }
        
        public void SaveSectionSet(ItemSet set) {
            base.Channel.SaveSectionSet(set);
        }
        
        public System.Threading.Tasks.Task SaveSectionSetAsync(ItemSet set) {
            return base.Channel.SaveSectionSetAsync(set);
        }
        
        public void DeleteSectionSet(System.Guid id) {
            base.Channel.DeleteSectionSet(id);
        }
        
        public System.Threading.Tasks.Task DeleteSectionSetAsync(System.Guid id) {
            return base.Channel.DeleteSectionSetAsync(id);
        }
        
        public void SaveSoilProfile(GalreTia.GARNONIX.Analysis.Geometry.SoilProfile profile) {
            base.Channel.SaveSoilProfile(profile);
        }
        
        public System.Threading.Tasks.Task SaveSoilProfileAsync(GalreTia.GARNONIX.Analysis.Geometry.SoilProfile profile) {
            return base.Channel.SaveSoilProfileAsync(profile);
        }
        
        public void SaveSoilProfiles(System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.Geometry.SoilProfile> profiles) {
            base.Channel.SaveSoilProfiles(profiles);
        }
        
        public System.Threading.Tasks.Task SaveSoilProfilesAsync(System.Collections.Generic.List<GalreTia.GARNONIX.Analysis.Geometry.SoilProfile> profiles) {
            return base.Channel.SaveSoilProfilesAsync(profiles);
        }
    }
}
