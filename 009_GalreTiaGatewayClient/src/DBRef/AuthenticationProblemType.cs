namespace GalreTia.Gateway.Client.DBRef {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="AuthenticationProblemType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public enum AuthenticationProblemType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        InvalidCredentials = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        RestrictedAccess = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ServerOffline = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        ExistingSession = 3,
    }
}
