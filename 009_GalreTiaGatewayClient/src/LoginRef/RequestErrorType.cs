#pragma warning disable 1591

namespace GalreTia.Gateway.Client.LoginRef {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Name="RequestErrorType", Namespace="http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public enum RequestErrorType : int {
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Other = 0,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        OutOfRange = 1,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        Argument = 2,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        NoLicense = 3,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        MaxNumberOfUsersReached = 4,
        
        [System.Runtime.Serialization.EnumMemberAttribute()]
        DuplicatedUserName = 5,
    }
}

#pragma warning restore 1591
