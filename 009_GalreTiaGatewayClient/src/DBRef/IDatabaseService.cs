namespace GalreTia.Gateway.Client.DBRef {
    using GalreTia.GARNONIX.Physical;
    using GalreTia.GARNONIX.Physical.Connections;
    using GalreTia.GARNONIX.Analysis;
    using GalreTia.GARNONIX.Analysis.Geometry;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    
    
    [GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [ServiceContractAttribute(Namespace="GalreTia.Gateway", ConfigurationName="DBRef.IDatabaseService")]
    public interface IDatabaseService {
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/IsDatabaseComplete", ReplyAction="GalreTia.Gateway/IDatabaseService/IsDatabaseCompleteResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/IsDatabaseCompleteAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/IsDatabaseCompleteDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/IsDatabaseCompleteRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        bool IsDatabaseComplete();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/IsDatabaseComplete", ReplyAction="GalreTia.Gateway/IDatabaseService/IsDatabaseCompleteResponse")]
        Task<bool> IsDatabaseCompleteAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfMaterials", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfMaterialsResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfMaterialsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfMaterialsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfMaterialsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfMaterials();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfMaterials", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfMaterialsResponse")]
        Task<int> GetNumberOfMaterialsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterials", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialsResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<Material> GetMaterials();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterials", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialsResponse")]
        Task<System.Collections.Generic.List<Material>> GetMaterialsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterialHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialHistoryResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetMaterialHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterialHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialHistoryResponse")]
        Task<DatabaseItemHistory> GetMaterialHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterial", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        Material GetMaterial(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterial", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialResponse")]
        Task<Material> GetMaterialAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldMaterial", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldMaterialResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldMaterialAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldMaterialDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldMaterialRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        Material GetOldMaterial(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldMaterial", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldMaterialResponse")]
        Task<Material> GetOldMaterialAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterialItem", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialItemResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialItemAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialItemRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialItemDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        GetMaterialItemResponse GetMaterialItem(GetMaterialItemRequest request);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterialItem", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialItemResponse")]
        Task<GetMaterialItemResponse> GetMaterialItemAsync(GetMaterialItemRequest request);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterialProperties", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialPropertiesResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialPropertiesRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialPropertiesAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetMaterialPropertiesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        MaterialProperties GetMaterialProperties(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetMaterialProperties", ReplyAction="GalreTia.Gateway/IDatabaseService/GetMaterialPropertiesResponse")]
        Task<MaterialProperties> GetMaterialPropertiesAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldMaterialProperties", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldMaterialPropertiesResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldMaterialPropertiesAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldMaterialPropertiesRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldMaterialPropertiesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        MaterialProperties GetOldMaterialProperties(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldMaterialProperties", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldMaterialPropertiesResponse")]
        Task<MaterialProperties> GetOldMaterialPropertiesAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetSectionSets", ReplyAction="GalreTia.Gateway/IDatabaseService/GetSectionSetsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetSectionSetsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetSectionSetsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetSectionSetsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<ItemSet> GetSectionSets();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetSectionSets", ReplyAction="GalreTia.Gateway/IDatabaseService/GetSectionSetsResponse")]
        Task<System.Collections.Generic.List<ItemSet>> GetSectionSetsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfParametricSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfParametricSectionsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfParametricSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfParametricSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfParametricSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfParametricSections();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfParametricSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfParametricSectionsResponse")]
        Task<int> GetNumberOfParametricSectionsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetParametricSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetParametricSectionsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<ParametricSection> GetParametricSections();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetParametricSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetParametricSectionsResponse")]
        Task<System.Collections.Generic.List<ParametricSection>> GetParametricSectionsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetParametricSectionHistoryResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetParametricSectionHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetParametricSectionHistoryResponse")]
        Task<DatabaseItemHistory> GetParametricSectionHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetParametricSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetParametricSectionResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        ParametricSection GetParametricSection(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetParametricSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetParametricSectionResponse")]
        Task<ParametricSection> GetParametricSectionAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldParametricSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldParametricSectionResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldParametricSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldParametricSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldParametricSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        ParametricSection GetOldParametricSection(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldParametricSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldParametricSectionResponse")]
        Task<ParametricSection> GetOldParametricSectionAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionItem", ReplyAction="GalreTia.Gateway/IDatabaseService/GetParametricSectionItemResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionItemAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionItemDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionItemRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        GetParametricSectionItemResponse GetParametricSectionItem(GetParametricSectionItemRequest request);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetParametricSectionItem", ReplyAction="GalreTia.Gateway/IDatabaseService/GetParametricSectionItemResponse")]
        Task<GetParametricSectionItemResponse> GetParametricSectionItemAsync(GetParametricSectionItemRequest request);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfCustomSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfCustomSectionsResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfCustomSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfCustomSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfCustomSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfCustomSections();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfCustomSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfCustomSectionsResponse")]
        Task<int> GetNumberOfCustomSectionsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetCustomSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetCustomSectionsResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<CustomSection> GetCustomSections();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetCustomSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetCustomSectionsResponse")]
        Task<System.Collections.Generic.List<CustomSection>> GetCustomSectionsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetCustomSectionHistoryResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetCustomSectionHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetCustomSectionHistoryResponse")]
        Task<DatabaseItemHistory> GetCustomSectionHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetCustomSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetCustomSectionResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        CustomSection GetCustomSection(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetCustomSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetCustomSectionResponse")]
        Task<CustomSection> GetCustomSectionAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldCustomSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldCustomSectionResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldCustomSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldCustomSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldCustomSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        CustomSection GetOldCustomSection(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldCustomSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldCustomSectionResponse")]
        Task<CustomSection> GetOldCustomSectionAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionItem", ReplyAction="GalreTia.Gateway/IDatabaseService/GetCustomSectionItemResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionItemRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionItemAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionItemDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        GetCustomSectionItemResponse GetCustomSectionItem(GetCustomSectionItemRequest request);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetCustomSectionItem", ReplyAction="GalreTia.Gateway/IDatabaseService/GetCustomSectionItemResponse")]
        Task<GetCustomSectionItemResponse> GetCustomSectionItemAsync(GetCustomSectionItemRequest request);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfVariableSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfVariableSectionsResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfVariableSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfVariableSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfVariableSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfVariableSections();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfVariableSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfVariableSectionsResponse")]
        Task<int> GetNumberOfVariableSectionsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetVariableSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetVariableSectionsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<VariableSection> GetVariableSections();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetVariableSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetVariableSectionsResponse")]
        Task<System.Collections.Generic.List<VariableSection>> GetVariableSectionsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetVariableSectionHistoryResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetVariableSectionHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetVariableSectionHistoryResponse")]
        Task<DatabaseItemHistory> GetVariableSectionHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetVariableSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetVariableSectionResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetVariableSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        VariableSection GetVariableSection(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetVariableSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetVariableSectionResponse")]
        Task<VariableSection> GetVariableSectionAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldVariableSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldVariableSectionResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldVariableSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldVariableSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldVariableSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        VariableSection GetOldVariableSection(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldVariableSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldVariableSectionResponse")]
        Task<VariableSection> GetOldVariableSectionAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfPlateSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfPlateSectionsResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfPlateSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfPlateSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfPlateSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfPlateSections();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfPlateSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfPlateSectionsResponse")]
        Task<int> GetNumberOfPlateSectionsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetPlateSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetPlateSectionsResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<PlateSection> GetPlateSections();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetPlateSections", ReplyAction="GalreTia.Gateway/IDatabaseService/GetPlateSectionsResponse")]
        Task<System.Collections.Generic.List<PlateSection>> GetPlateSectionsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetPlateSectionHistoryResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetPlateSectionHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetPlateSectionHistoryResponse")]
        Task<DatabaseItemHistory> GetPlateSectionHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetPlateSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetPlateSectionResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetPlateSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        PlateSection GetPlateSection(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetPlateSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetPlateSectionResponse")]
        Task<PlateSection> GetPlateSectionAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldPlateSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldPlateSectionResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldPlateSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldPlateSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldPlateSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        PlateSection GetOldPlateSection(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldPlateSection", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldPlateSectionResponse")]
        Task<PlateSection> GetOldPlateSectionAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetSectionProperties", ReplyAction="GalreTia.Gateway/IDatabaseService/GetSectionPropertiesResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetSectionPropertiesAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetSectionPropertiesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetSectionPropertiesRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        SectionProperties GetSectionProperties(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetSectionProperties", ReplyAction="GalreTia.Gateway/IDatabaseService/GetSectionPropertiesResponse")]
        Task<SectionProperties> GetSectionPropertiesAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldSectionProperties", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldSectionPropertiesResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldSectionPropertiesRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldSectionPropertiesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldSectionPropertiesAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        SectionProperties GetOldSectionProperties(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldSectionProperties", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldSectionPropertiesResponse")]
        Task<SectionProperties> GetOldSectionPropertiesAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfAnchorBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfAnchorBoltsResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfAnchorBoltsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfAnchorBoltsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfAnchorBoltsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfAnchorBolts();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfAnchorBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfAnchorBoltsResponse")]
        Task<int> GetNumberOfAnchorBoltsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetAnchorBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetAnchorBoltsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<AnchorBolt> GetAnchorBolts();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetAnchorBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetAnchorBoltsResponse")]
        Task<System.Collections.Generic.List<AnchorBolt>> GetAnchorBoltsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetAnchorBoltHistoryResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetAnchorBoltHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetAnchorBoltHistoryResponse")]
        Task<DatabaseItemHistory> GetAnchorBoltHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetAnchorBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/GetAnchorBoltResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetAnchorBoltRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        AnchorBolt GetAnchorBolt(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetAnchorBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/GetAnchorBoltResponse")]
        Task<AnchorBolt> GetAnchorBoltAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldAnchorBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldAnchorBoltResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldAnchorBoltAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldAnchorBoltRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldAnchorBoltDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        AnchorBolt GetOldAnchorBolt(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldAnchorBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldAnchorBoltResponse")]
        Task<AnchorBolt> GetOldAnchorBoltAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfBoltsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfBoltsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfBoltsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfBoltsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfBolts();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfBoltsResponse")]
        Task<int> GetNumberOfBoltsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetBoltsResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<Bolt> GetBolts();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetBoltsResponse")]
        Task<System.Collections.Generic.List<Bolt>> GetBoltsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetBoltHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetBoltHistoryResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetBoltHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetBoltHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetBoltHistoryResponse")]
        Task<DatabaseItemHistory> GetBoltHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/GetBoltResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetBoltDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        Bolt GetBolt(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/GetBoltResponse")]
        Task<Bolt> GetBoltAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldBoltResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldBoltAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldBoltDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldBoltRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        Bolt GetOldBolt(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldBoltResponse")]
        Task<Bolt> GetOldBoltAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfNuts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfNutsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfNutsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfNutsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfNutsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfNuts();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfNuts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfNutsResponse")]
        Task<int> GetNumberOfNutsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNuts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNutsResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNutsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNutsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNutsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<Nut> GetNuts();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNuts", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNutsResponse")]
        Task<System.Collections.Generic.List<Nut>> GetNutsAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNutHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNutHistoryResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNutHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNutHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNutHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetNutHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNutHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNutHistoryResponse")]
        Task<DatabaseItemHistory> GetNutHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNut", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNutResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNutAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNutDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNutRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        Nut GetNut(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNut", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNutResponse")]
        Task<Nut> GetNutAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldNut", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldNutResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldNutAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldNutDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldNutRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        Nut GetOldNut(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldNut", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldNutResponse")]
        Task<Nut> GetOldNutAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfWashers", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfWashersResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfWashersAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfWashersRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfWashersDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfWashers();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfWashers", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfWashersResponse")]
        Task<int> GetNumberOfWashersAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetWashers", ReplyAction="GalreTia.Gateway/IDatabaseService/GetWashersResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetWashersRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetWashersAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetWashersDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<Washer> GetWashers();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetWashers", ReplyAction="GalreTia.Gateway/IDatabaseService/GetWashersResponse")]
        Task<System.Collections.Generic.List<Washer>> GetWashersAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetWasherHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetWasherHistoryResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetWasherHistoryAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetWasherHistoryDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetWasherHistoryRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        DatabaseItemHistory GetWasherHistory(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetWasherHistory", ReplyAction="GalreTia.Gateway/IDatabaseService/GetWasherHistoryResponse")]
        Task<DatabaseItemHistory> GetWasherHistoryAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetWasher", ReplyAction="GalreTia.Gateway/IDatabaseService/GetWasherResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetWasherAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetWasherRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetWasherDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        Washer GetWasher(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetWasher", ReplyAction="GalreTia.Gateway/IDatabaseService/GetWasherResponse")]
        Task<Washer> GetWasherAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldWasher", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldWasherResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldWasherAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldWasherDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldWasherRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        Washer GetOldWasher(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldWasher", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldWasherResponse")]
        Task<Washer> GetOldWasherAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfSoilProfiles", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfSoilProfilesResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfSoilProfilesRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfSoilProfilesAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetNumberOfSoilProfilesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        int GetNumberOfSoilProfiles();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetNumberOfSoilProfiles", ReplyAction="GalreTia.Gateway/IDatabaseService/GetNumberOfSoilProfilesResponse")]
        Task<int> GetNumberOfSoilProfilesAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetSoilProfiles", ReplyAction="GalreTia.Gateway/IDatabaseService/GetSoilProfilesResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetSoilProfilesAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetSoilProfilesRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetSoilProfilesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        System.Collections.Generic.List<SoilProfile> GetSoilProfiles();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetSoilProfiles", ReplyAction="GalreTia.Gateway/IDatabaseService/GetSoilProfilesResponse")]
        Task<System.Collections.Generic.List<SoilProfile>> GetSoilProfilesAsync();
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetSoilProfile", ReplyAction="GalreTia.Gateway/IDatabaseService/GetSoilProfileResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetSoilProfileAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetSoilProfileDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetSoilProfileRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        SoilProfile GetSoilProfile(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetSoilProfile", ReplyAction="GalreTia.Gateway/IDatabaseService/GetSoilProfileResponse")]
        Task<SoilProfile> GetSoilProfileAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldSoilProfile", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldSoilProfileResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/GetOldSoilProfileDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/GetOldSoilProfileAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/GetOldSoilProfileRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        SoilProfile GetOldSoilProfile(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/GetOldSoilProfile", ReplyAction="GalreTia.Gateway/IDatabaseService/GetOldSoilProfileResponse")]
        Task<SoilProfile> GetOldSoilProfileAsync(System.Guid id, int version);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveMaterial", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveMaterialResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveMaterialDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveMaterialAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveMaterialRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveMaterial(Material mat, MaterialProperties props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveMaterial", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveMaterialResponse")]
        Task SaveMaterialAsync(Material mat, MaterialProperties props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveMaterials", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveMaterialsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveMaterialsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveMaterialsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveMaterialsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveMaterials(System.Collections.Generic.List<Material> materials, System.Collections.Generic.List<MaterialProperties> props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveMaterials", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveMaterialsResponse")]
        Task SaveMaterialsAsync(System.Collections.Generic.List<Material> materials, System.Collections.Generic.List<MaterialProperties> props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveParametricSection", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveParametricSectionResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveParametricSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveParametricSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveParametricSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveParametricSection(ParametricSection sect, SectionProperties props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveParametricSection", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveParametricSectionResponse")]
        Task SaveParametricSectionAsync(ParametricSection sect, SectionProperties props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveParametricSections", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveParametricSectionsResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveParametricSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveParametricSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveParametricSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveParametricSections(System.Collections.Generic.List<ParametricSection> sections, System.Collections.Generic.List<SectionProperties> props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveParametricSections", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveParametricSectionsResponse")]
        Task SaveParametricSectionsAsync(System.Collections.Generic.List<ParametricSection> sections, System.Collections.Generic.List<SectionProperties> props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveCustomSection", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveCustomSectionResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveCustomSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveCustomSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveCustomSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveCustomSection(CustomSection sect, SectionProperties props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveCustomSection", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveCustomSectionResponse")]
        Task SaveCustomSectionAsync(CustomSection sect, SectionProperties props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveCustomSections", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveCustomSectionsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveCustomSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveCustomSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveCustomSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveCustomSections(System.Collections.Generic.List<CustomSection> sections, System.Collections.Generic.List<SectionProperties> props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveCustomSections", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveCustomSectionsResponse")]
        Task SaveCustomSectionsAsync(System.Collections.Generic.List<CustomSection> sections, System.Collections.Generic.List<SectionProperties> props);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveVariableSection", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveVariableSectionResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveVariableSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveVariableSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveVariableSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveVariableSection(VariableSection sect);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveVariableSection", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveVariableSectionResponse")]
        Task SaveVariableSectionAsync(VariableSection sect);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveVariableSections", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveVariableSectionsResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveVariableSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveVariableSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveVariableSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveVariableSections(System.Collections.Generic.List<VariableSection> sections);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveVariableSections", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveVariableSectionsResponse")]
        Task SaveVariableSectionsAsync(System.Collections.Generic.List<VariableSection> sections);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SavePlateSection", ReplyAction="GalreTia.Gateway/IDatabaseService/SavePlateSectionResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SavePlateSectionDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SavePlateSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SavePlateSectionAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SavePlateSection(PlateSection sect);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SavePlateSection", ReplyAction="GalreTia.Gateway/IDatabaseService/SavePlateSectionResponse")]
        Task SavePlateSectionAsync(PlateSection sect);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SavePlateSections", ReplyAction="GalreTia.Gateway/IDatabaseService/SavePlateSectionsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SavePlateSectionsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SavePlateSectionsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SavePlateSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SavePlateSections(System.Collections.Generic.List<PlateSection> sections);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SavePlateSections", ReplyAction="GalreTia.Gateway/IDatabaseService/SavePlateSectionsResponse")]
        Task SavePlateSectionsAsync(System.Collections.Generic.List<PlateSection> sections);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveAnchorBolt(AnchorBolt bolt);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltResponse")]
        Task SaveAnchorBoltAsync(AnchorBolt bolt);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveAnchorBolts(System.Collections.Generic.List<AnchorBolt> bolts);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveAnchorBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveAnchorBoltsResponse")]
        Task SaveAnchorBoltsAsync(System.Collections.Generic.List<AnchorBolt> bolts);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveBoltResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveBoltRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveBoltAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveBoltDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveBolt(Bolt bolt);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveBolt", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveBoltResponse")]
        Task SaveBoltAsync(Bolt bolt);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveBoltsResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveBoltsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveBoltsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveBoltsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveBolts(System.Collections.Generic.List<Bolt> bolts);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveBolts", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveBoltsResponse")]
        Task SaveBoltsAsync(System.Collections.Generic.List<Bolt> bolts);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveNut", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveNutResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveNutAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveNutRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveNutDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveNut(Nut nut);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveNut", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveNutResponse")]
        Task SaveNutAsync(Nut nut);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveNuts", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveNutsResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveNutsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveNutsAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveNutsDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveNuts(System.Collections.Generic.List<Nut> nuts);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveNuts", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveNutsResponse")]
        Task SaveNutsAsync(System.Collections.Generic.List<Nut> nuts);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveWasher", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveWasherResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveWasherRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveWasherAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveWasherDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveWasher(Washer washer);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveWasher", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveWasherResponse")]
        Task SaveWasherAsync(Washer washer);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveWashers", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveWashersResponse")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveWashersRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveWashersAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveWashersDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveWashers(System.Collections.Generic.List<Washer> washers);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveWashers", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveWashersResponse")]
        Task SaveWashersAsync(System.Collections.Generic.List<Washer> washers);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveSectionSet", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveSectionSetResponse")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveSectionSetDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveSectionSetRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveSectionSetAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveSectionSet(ItemSet set);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveSectionSet", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveSectionSetResponse")]
        Task SaveSectionSetAsync(ItemSet set);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/DeleteSectionSet", ReplyAction="GalreTia.Gateway/IDatabaseService/DeleteSectionSetResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/DeleteSectionSetAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/DeleteSectionSetRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/DeleteSectionSetDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void DeleteSectionSet(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/DeleteSectionSet", ReplyAction="GalreTia.Gateway/IDatabaseService/DeleteSectionSetResponse")]
        Task DeleteSectionSetAsync(System.Guid id);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfile", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveSoilProfileResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfileAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfileDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfileRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveSoilProfile(SoilProfile profile);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfile", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveSoilProfileResponse")]
        Task SaveSoilProfileAsync(SoilProfile profile);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfiles", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveSoilProfilesResponse")]
        [FaultContractAttribute(typeof(AuthenticationFault), Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfilesAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(RequestFault), Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfilesRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        [FaultContractAttribute(typeof(DataSourceFault), Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfilesDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
        void SaveSoilProfiles(System.Collections.Generic.List<SoilProfile> profiles);
        
        [OperationContractAttribute(Action="GalreTia.Gateway/IDatabaseService/SaveSoilProfiles", ReplyAction="GalreTia.Gateway/IDatabaseService/SaveSoilProfilesResponse")]
        Task SaveSoilProfilesAsync(System.Collections.Generic.List<SoilProfile> profiles);
    }
}
