namespace GalreTia.Gateway.ConfigurationTool.Model.GatewayServerRef {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationProblemType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public enum AuthenticationProblemType : int {
        
        /// <summary>
        /// Invalid login credentials.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCredentials = 0,
        
        /// <summary>
        /// User access is either banned or no longer valid.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestrictedAccess = 1,
        
        /// <summary>
        /// There is already an active session for this user.
        /// </summary>
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExistingSession = 2,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="DatabaseChangeType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public enum DatabaseChangeType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Material = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Section = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        SoilProfile = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        AnchorBolt = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Bolt = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Nut = 5,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Washer = 6,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Complete = 7,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Set = 8,
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="FileStatus", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Server")]
    public enum FileStatus : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        New = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Uploaded = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Downloaded = 2,
    }
}
