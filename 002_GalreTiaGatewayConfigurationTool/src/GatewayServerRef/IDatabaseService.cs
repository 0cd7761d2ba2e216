namespace GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="GalreTia.Gateway.Server", ConfigurationName="GatewayServerRef.IDatabaseService")]
    public interface IDatabaseService {
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetGatewayServerSettings", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetGatewayServerSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetGatewayServerSettingsAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetGatewayServerSettingsDataSourceFaultFault" +
            "", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetGatewayServerSettingsRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Settings GetGatewayServerSettings();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetGatewayServerSettings", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetGatewayServerSettingsResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Settings> GetGatewayServerSettingsAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetGatewayServerSettings", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetGatewayServerSettingsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetGatewayServerSettingsDataSourceFaultFault" +
            "", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetGatewayServerSettingsRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetGatewayServerSettingsAuthenticationFaultFault" +
            "", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetGatewayServerSettings(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Settings sett);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetGatewayServerSettings", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetGatewayServerSettingsResponse")]
        System.Threading.Tasks.Task SetGatewayServerSettingsAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Settings sett);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetDatabaseChangesRequestFaultFau" +
            "lt", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetDatabaseChangesDataSourceFaultFaul" +
            "t", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetDatabaseChangesAuthenticationF" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetDatabaseChanges", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetDatabaseChangesResponse")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DatabaseChange> GetDatabaseChanges(string lastSyncedId, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetDatabaseChanges", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetDatabaseChangesResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DatabaseChange>> GetDatabaseChangesAsync(string lastSyncedId, string user, string password, string fixedSaltPassword);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfMaterials", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfMaterialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfMaterialsDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfMaterialsRequestFaultFau" +
            "lt", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfMaterialsAuthentica" +
            "tionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfMaterials(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfMaterials", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfMaterialsResponse")]
        System.Threading.Tasks.Task<int> GetNumberOfMaterialsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterials", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetMaterialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialsDataSourceFaultFaul" +
            "t", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialsAuthentication" +
            "F" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material> GetMaterials(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterials", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetMaterialsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material>> GetMaterialsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterial", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetMaterialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialAuthenticationFaul" +
            "tFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialDataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material GetMaterial(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterial", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetMaterialResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material> GetMaterialAsync(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldMaterial", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldMaterialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldMaterialDataSourceFaultF" +
            "ault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldMaterialAuthentication" +
            "FaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldMaterialRequestFaultFau" +
            "lt", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material GetOldMaterial(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldMaterial", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldMaterialResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material> GetOldMaterialAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterial", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetMaterialResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialAuthenticationFaultF" +
            "ault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialDataSourceFaultFault" +
            "", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetMaterial(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material mat, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterial", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetMaterialResponse")]
        System.Threading.Tasks.Task SetMaterialAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material mat, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterials", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetMaterialsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialsDataSourceFaultFau" +
            "lt", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialsAuthenticationF" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetMaterials(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material> materials, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterials", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetMaterialsResponse")]
        System.Threading.Tasks.Task SetMaterialsAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Material> materials, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialSets", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetMaterialSetsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialSetsAuthenticationFau" +
            "ltFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialSetsRequestFaultFaul" +
            "t", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialSetsDataSourceFaultFa" +
            "ult", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ItemSet> GetMaterialSets(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetMaterialSets", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetMaterialSetsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ItemSet>> GetMaterialSetsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialSet", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetMaterialSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialSetAuthenticationFau" +
            "ltFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialSetRequestFaultFaul" +
            "t", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialSetDataSourceFaultFa" +
            "ult", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetMaterialSet(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ItemSet set, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetMaterialSet", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetMaterialSetResponse")]
        System.Threading.Tasks.Task SetMaterialSetAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ItemSet set, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfParametricSectionsA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfParametricSectionsRe" +
            "questFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfParametricSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfParametricSectionsRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfParametricSectionsDa" +
            "taSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfParametricSections(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfParametricSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfParametricSectionsRe" +
            "sponse")]
        System.Threading.Tasks.Task<int> GetNumberOfParametricSectionsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionsRequ" +
            "estFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionsRe" +
            "sponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSections" +
            "AuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionsDataSo" +
            "urceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection> GetParametricSections(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionsRe" +
            "sponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection>> GetParametricSectionsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionRequestF" +
            "aultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionDataS" +
            "ourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection GetParametricSection(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetParametricSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetParametricSectionResp" +
            "onse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection> GetParametricSectionAsync(System.Guid id, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldParametricSectionA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldParametricSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldParametricSectionR" +
            "esponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldParametricSectionReq" +
            "uestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldParametricSectionDat" +
            "aSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection GetOldParametricSection(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldParametricSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldParametricSectionR" +
            "esponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection> GetOldParametricSectionAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionRequest" +
            "FaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionAu" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionDataS" +
            "ourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetParametricSection(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection section, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionRespo" +
            "nse")]
        System.Threading.Tasks.Task SetParametricSectionAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection section, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionsAut" +
            "henticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionsRes" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionsReque" +
            "stFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionsData" +
            "SourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetParametricSections(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection> sections, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetParametricSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetParametricSectionsRes" +
            "ponse")]
        System.Threading.Tasks.Task SetParametricSectionsAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ParametricSection> sections, string user, string password, string fixedsaltpw);


        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfCustomSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfCustomSectionsRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfCustomSections" +
            "AuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfCustomSections" +
            "DataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfCustomSectionsReq" +
            "uestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfCustomSections(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfCustomSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfCustomSectionsRespo" +
            "nse")]
        System.Threading.Tasks.Task<int> GetNumberOfCustomSectionsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionsDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionsAuthenti" +
            "catio" +
            "nFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection> GetCustomSections(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection>> GetCustomSectionsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionDataSourceFaul" +
            "tFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionAuthenti" +
            "cationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection GetCustomSection(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetCustomSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetCustomSectionResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection> GetCustomSectionAsync(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldCustomSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldCustomSectionRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldCustomSectionDataSo" +
            "urceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldCustomSectionA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldCustomSectionReques" +
            "tFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection GetOldCustomSection(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldCustomSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldCustomSectionRespon" +
            "se")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection> GetOldCustomSectionAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionAuthentica" +
            "tio" +
            "nFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionDataSourceFa" +
            "ultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionRequestFaultFaul" +
            "t", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetCustomSection(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection section, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionResponse")]
        System.Threading.Tasks.Task SetCustomSectionAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection section, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionsAuthenti" +
            "catio" +
            "nFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionsDataSourc" +
            "eFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionsRequestFau" +
            "ltFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetCustomSections(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection> sections, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetCustomSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetCustomSectionsResponse")]
        System.Threading.Tasks.Task SetCustomSectionsAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.CustomSection> sections, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfVariableSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfVariableSections" +
            "Resp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfVariableSection" +
            "sA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfVariableSection" +
            "sD" +
            "ataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfVariableSection" +
            "sR" +
            "equestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfVariableSections(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfVariableSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfVariableSections" +
            "Resp" +
            "onse")]
        System.Threading.Tasks.Task<int> GetNumberOfVariableSectionsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionsDataS" +
            "ourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSections" +
            "A" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionsRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionsReque" +
            "stFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection> GetVariableSections(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionsRespo" +
            "nse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection>> GetVariableSectionsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionA" +
            "uthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionDataS" +
            "ourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionReques" +
            "tFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection GetVariableSection(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetVariableSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetVariableSectionRespo" +
            "nse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection> GetVariableSectionAsync(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldVariableSectionDat" +
            "aSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldVariableSection" +
            "Au" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldVariableSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldVariableSection" +
            "Res" +
            "ponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldVariableSectionReque" +
            "stFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection GetOldVariableSection(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldVariableSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldVariableSection" +
            "Res" +
            "ponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection> GetOldVariableSectionAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSectionDataSo" +
            "urceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSectionAu" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetVariableSectionRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSectionReques" +
            "tFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetVariableSection(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection section, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetVariableSectionRespo" +
            "nse")]
        System.Threading.Tasks.Task SetVariableSectionAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection section, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetVariableSectionsRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSections" +
            "Aut" +
            "henticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSections" +
            "Dat" +
            "aSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSections" +
            "Req" +
            "uestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetVariableSections(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection> sections, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetVariableSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetVariableSectionsRespon" +
            "se")]
        System.Threading.Tasks.Task SetVariableSectionsAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.VariableSection> sections, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetSectionSets", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetSectionSetsRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSectionSetsDataSourceF" +
            "aultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSectionSetsAuthent" +
            "icationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSectionSetsRequestFaultF" +
            "ault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ItemSet> GetSectionSets(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetSectionSets", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetSectionSetsRespons" +
            "e")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ItemSet>> GetSectionSetsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetSectionSet", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetSectionSetResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSectionSetDataSourceFaultF" +
            "ault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSectionSetAuthentic" +
            "ationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSectionSetRequestFaultFa" +
            "ult", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetSectionSet(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ItemSet set, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetSectionSet", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetSectionSetResponse")]
        System.Threading.Tasks.Task SetSectionSetAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.ItemSet set, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/DeleteSectionSetDataSource" +
            "FaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/DeleteSectionSetAuthe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/DeleteSectionSet", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/DeleteSectionSetRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/DeleteSectionSetRequestF" +
            "aultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void DeleteSectionSet(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/DeleteSectionSet", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/DeleteSectionSetRespo" +
            "nse")]
        System.Threading.Tasks.Task DeleteSectionSetAsync(System.Guid id, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfPlateSectionsReque" +
            "stFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfPlateSectionsDa" +
            "taSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfPlateSection" +
            "sAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfPlateSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfPlateSectionsRe" +
            "sponse")]
        int GetNumberOfPlateSections(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfPlateSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfPlateSectionsRe" +
            "sponse")]
        System.Threading.Tasks.Task<int> GetNumberOfPlateSectionsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionsRequestFaul" +
            "tFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionsAuthen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionsDataSour" +
            "ceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionsResp" +
            "onse")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection> GetPlateSections(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionsResp" +
            "onse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection>> GetPlateSectionsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionAuthen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionRequestFau" +
            "ltFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionDataSourceFa" +
            "ultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection GetPlateSection(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetPlateSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetPlateSectionResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection> GetPlateSectionAsync(System.Guid id, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldPlateSectionAuth" +
            "enticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldPlateSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldPlateSectionRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldPlateSectionDataSou" +
            "rceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldPlateSectionRequestF" +
            "aultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection GetOldPlateSection(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldPlateSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldPlateSectionRespon" +
            "se")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection> GetOldPlateSectionAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionAuthent" +
            "icationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionRequestFaul" +
            "tFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionResp" +
            "onse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionDataSour" +
            "ceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetPlateSection(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection section, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSection", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionResp" +
            "onse")]
        System.Threading.Tasks.Task SetPlateSectionAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection section, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionsAuth" +
            "enticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionsRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionsDataS" +
            "ourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionsReques" +
            "tFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetPlateSections(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection> section, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetPlateSections", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetPlateSectionsRespo" +
            "nse")]
        System.Threading.Tasks.Task SetPlateSectionsAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.PlateSection> section, string user, string password, string fixedsaltpw);
        

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfAnchorBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfAnchorBoltsRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfAnchorBoltsAu" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfAnchorBoltsDa" +
            "taSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfAnchorBoltsRe" +
            "questFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfAnchorBolts(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfAnchorBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfAnchorBoltsRespon" +
            "se")]
        System.Threading.Tasks.Task<int> GetNumberOfAnchorBoltsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltsRequestFaultF" +
            "ault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltsRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltsAuth" +
            "enticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltsDataSour" +
            "ceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt> GetAnchorBolts(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltsRespon" +
            "se")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt>> GetAnchorBoltsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltAuthen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltRequestFau" +
            "ltFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltDataSourceFa" +
            "ultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt GetAnchorBolt(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetAnchorBoltResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt> GetAnchorBoltAsync(System.Guid id, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldAnchorBoltRequestFaul" +
            "tFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldAnchorBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldAnchorBoltRespons" +
            "e")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldAnchorBoltAuthe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldAnchorBoltDataSou" +
            "rceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt GetOldAnchorBolt(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldAnchorBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldAnchorBoltRespons" +
            "e")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt> GetOldAnchorBoltAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltAuthentic" +
            "ationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltDataSource" +
            "FaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltRequestFault" +
            "Fault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetAnchorBolt(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt bolt, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltResponse")]
        System.Threading.Tasks.Task SetAnchorBoltAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt bolt, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltsAuthenticati" +
            "onFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltsDataSourc" +
            "eFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltsRequestFaul" +
            "tFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetAnchorBolts(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt> bolts, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetAnchorBoltsResponse")]
        System.Threading.Tasks.Task SetAnchorBoltsAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AnchorBolt> bolts, string user, string password, string fixedsaltpw);


        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfBoltsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfBoltsAuthenticat" +
            "ionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfBoltsDataSou" +
            "rceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfBoltsRequestF" +
            "aultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfBolts(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfBoltsResponse")]
        System.Threading.Tasks.Task<int> GetNumberOfBoltsAsync(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetBoltsAuthenticati" +
            "onFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetBoltsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetBoltsDataSourceFaul" +
            "tFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetBoltsRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt> GetBolts(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetBoltsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt>> GetBoltsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetBoltResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetBoltAuthenticationF" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetBoltDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetBoltRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt GetBolt(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetBoltResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt> GetBoltAsync(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldBoltAuthentica" +
            "tio" +
            "nFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldBoltResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldBoltDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldBoltRequestFaultFau" +
            "lt", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt GetOldBolt(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldBoltResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt> GetOldBoltAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetBoltAuthenticationF" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetBoltResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetBoltDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetBoltRequestFaultFau" +
            "lt", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetBolt(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt bolt, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetBolt", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetBoltResponse")]
        System.Threading.Tasks.Task SetBoltAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt bolt, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetBoltsAuthentica" +
            "tio" +
            "nFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetBoltsRequestFaultF" +
            "ault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetBoltsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetBoltsDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetBolts(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt> bolts, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetBolts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetBoltsResponse")]
        System.Threading.Tasks.Task SetBoltsAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Bolt> bolts, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfNutsAuthent" +
            "icationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfNuts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfNutsRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfNutsDataSour" +
            "ceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfNutsRequestFau" +
            "ltFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfNuts(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfNuts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfNutsRespon" +
            "se")]
        System.Threading.Tasks.Task<int> GetNumberOfNutsAsync(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNuts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNutsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNutsAuthenticationFa" +
            "ultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNutsDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNutsRequestFaultFaul" +
            "t", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut> GetNuts(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNuts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNutsResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut>> GetNutsAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNut", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNutAuthenticationF" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNutDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNutRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut GetNut(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNut", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNutResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut> GetNutAsync(System.Guid id, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldNut", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldNutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldNutAuthenticationFa" +
            "ultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldNutDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldNutRequestFaultFaul" +
            "t", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut GetOldNut(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldNut", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldNutResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut> GetOldNutAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetNut", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetNutResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetNutAuthentication" +
            "FaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetNutDataSourceFaultFa" +
            "ult", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetNutRequestFaultFault" +
            "", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetNut(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut nut, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetNut", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetNutResponse")]
        System.Threading.Tasks.Task SetNutAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut nut, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetNuts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetNutsResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetNutsAuthenticationF" +
            "aultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetNutsDataSourceFault" +
            "Fault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetNutsRequestFaultFau" +
            "lt", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetNuts(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut> nuts, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetNuts", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetNutsResponse")]
        System.Threading.Tasks.Task SetNutsAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Nut> nuts, string user, string password, string fixedsaltpw);


        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfWashers", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfWashersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfWashersAuthen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfWashersDataSou" +
            "rceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfWashersRequestF" +
            "aultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfWashers(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfWashers", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfWashersResponse")]
        System.Threading.Tasks.Task<int> GetNumberOfWashersAsync(string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetWashers", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetWashersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetWashersAuthentication" +
            "FaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetWashersDataSourceFau" +
            "ltFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetWashersRequestFaultF" +
            "ault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer> GetWashers(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetWashers", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetWashersResponse")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer>> GetWashersAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetWasherDataSourceFaul" +
            "tFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetWasherRequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetWasher", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetWasherResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetWasherAuthenticatio" +
            "nFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer GetWasher(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetWasher", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetWasherResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer> GetWasherAsync(System.Guid id, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldWasherRequestFau" +
            "ltFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldWasher", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldWasherRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldWasherAuthentic" +
            "ationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldWasherDataSour" +
            "ceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer GetOldWasher(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldWasher", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldWasherRespo" +
            "nse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer> GetOldWasherAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetWasherRequestFaultFaul" +
            "t", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetWasher", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetWasherResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetWasherAuthenticatio" +
            "nFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetWasherDataSourceFaul" +
            "tFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetWasher(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer washer, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetWasher", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetWasherResponse")]
        System.Threading.Tasks.Task SetWasherAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer washer, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetWashersAuthenti" +
            "cat" +
            "ionFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetWashersRequestFaultFa" +
            "ult", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetWashers", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetWashersResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetWashersDataSourceFau" +
            "ltFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetWashers(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer> washers, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetWashers", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetWashersResponse")]
        System.Threading.Tasks.Task SetWashersAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.Washer> washers, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfSoilProfiles" +
            "DataSourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfSoilProfiles" +
            "RequestFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfSoilProfiles", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfSoilProfiles" +
            "Response")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfSoilProfiles" +
            "AuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        int GetNumberOfSoilProfiles(string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfSoilProfiles", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetNumberOfSoilProfiles" +
            "Response")]
        System.Threading.Tasks.Task<int> GetNumberOfSoilProfilesAsync(string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfile" +
            "sAuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfilesReque" +
            "stFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfiles", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfilesRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfilesDataS" +
            "ourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile> GetSoilProfiles(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfiles", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfilesRespon" +
            "se")]
        System.Threading.Tasks.Task<System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile>> GetSoilProfilesAsync(int pagenumber, int pagesize, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfileDataSou" +
            "rceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfile", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfileAuthe" +
            "nticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfileRequestFa" +
            "ultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile GetSoilProfile(System.Guid id, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfile", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetSoilProfileResponse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile> GetSoilProfileAsync(System.Guid id, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldSoilProfileDataS" +
            "ourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldSoilProfile", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldSoilProfileRespo" +
            "nse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldSoilProfileAu" +
            "thenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/GetOldSoilProfileReques" +
            "tFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile GetOldSoilProfile(System.Guid id, int version, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/GetOldSoilProfile", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/GetOldSoilProfileRespo" +
            "nse")]
        System.Threading.Tasks.Task<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile> GetOldSoilProfileAsync(System.Guid id, int version, string user, string password, string fixedsaltpw);

        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfile", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfileResponse")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfileDataSourceFau" +
            "ltFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfileRequestFault" +
            "Fault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfileAuthen" +
            "ticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetSoilProfile(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile profile, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfile", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfileResponse")]
        System.Threading.Tasks.Task SetSoilProfileAsync(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile profile, string user, string password, string fixedsaltpw);

        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.DataSourceFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfilesDataS" +
            "ourceFaultFault", Name="DataSourceFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.RequestFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfilesReques" +
            "tFaultFault", Name="RequestFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfiles", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfilesRespon" +
            "se")]
        [System.ServiceModel.FaultContractAttribute(typeof(GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.AuthenticationFault), Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfiles" +
            "AuthenticationFaultFault", Name="AuthenticationFault", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
        void SetSoilProfiles(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile> profiles, string user, string password, string fixedsaltpw);
        
        [System.ServiceModel.OperationContractAttribute(Action="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfiles", ReplyAction="GalreTia.Gateway.Server/IDatabaseService/SetSoilProfilesRespon" +
            "se")]
        System.Threading.Tasks.Task SetSoilProfilesAsync(System.Collections.Generic.List<GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef.SoilProfile> profiles, string user, string password, string fixedsaltpw);
    }
}
