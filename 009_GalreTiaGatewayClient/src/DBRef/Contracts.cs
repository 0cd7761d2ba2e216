/*
 * Declares the wire types of the database service reference. These are fault payloads, a named set
 * of item IDs, an item's version history, and wrapped request and response messages that fetch a
 * material, a parametric section or a custom section by ID and version. Property names, wrapper
 * names and namespaces must match the service exactly, because the serializer matches XML elements
 * by them.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using GalreTia.GARNONIX.Analysis;
using GalreTia.GARNONIX.Physical;

namespace GalreTia.Gateway.Client.DBRef
{
    // The data, fault and message types of the database service reference that the other
    // reference files use.

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class AuthenticationFault
    {
        /// <summary>
        /// With no Order set, the DataContractSerializer writes members alphabetically by name, so
        /// Problem goes before UserName; renaming a property changes its element name and it no
        /// longer matches the service.
        /// </summary>
        [DataMember] public AuthenticationProblemType Problem { get; set; }
        [DataMember] public string UserName { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class DataSourceFault
    {
        [DataMember] public string DatabaseExceptionMessage { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class RequestFault
    {
        [DataMember] public string Description { get; set; }
        /// <summary>
        /// The deserializer runs no constructor, so a member missing from the message stays at its
        /// default: null for Description, the zero value for ErrorType.
        /// </summary>
        [DataMember] public RequestErrorType ErrorType { get; set; }
    }

    /// <summary>A named set of sections of the central database.</summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class ItemSet
    {
        [DataMember] public Guid ID { get; set; }
        [DataMember] public string Name { get; set; }
        /// <summary>
        /// Arrives as null, not as an empty list, when the message leaves it out, so check it
        /// before iterating.
        /// </summary>
        [DataMember] public List<Guid> ItemIDs { get; set; }
    }

    /// <summary>The versions of one database item, oldest first.</summary>
    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class DatabaseItemHistory
    {
        [DataMember] public List<DatabaseItemVersion> Versions { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class DatabaseItemVersion
    {
        /// <summary>
        /// Alphabetical wire order gives ContentHashCode, CriticalContentHashCode, HashCode,
        /// TimeStamp, Version, whatever the declaration order here.
        /// </summary>
        [DataMember] public int Version { get; set; }
        [DataMember] public DateTime TimeStamp { get; set; }
        [DataMember] public int HashCode { get; set; }
        [DataMember] public int ContentHashCode { get; set; }
        [DataMember] public int CriticalContentHashCode { get; set; }
    }

    /// <summary>
    /// IsWrapped puts both body members inside one GetMaterialItem element; WrapperName and
    /// WrapperNamespace must equal the operation's names on the service, or the request does not
    /// match it.
    /// </summary>
    [MessageContract(WrapperName = "GetMaterialItem", WrapperNamespace = "GalreTia.Gateway", IsWrapped = true)]
    public class GetMaterialItemRequest
    {
        /// <summary>
        /// Order fixes the element order in the body, id first and then version; changing it
        /// changes the message.
        /// </summary>
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 0)] public Guid id;
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 1)] public int version;
    }

    [MessageContract(WrapperName = "GetMaterialItemResponse", WrapperNamespace = "GalreTia.Gateway", IsWrapped = true)]
    public class GetMaterialItemResponse
    {
        /// <summary>
        /// The item comes first and its properties second, both inside one GetMaterialItemResponse
        /// wrapper, so a caller reads the result and its properties from this one object.
        /// </summary>
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 0)] public Material GetMaterialItemResult;
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 1)] public MaterialProperties props;
    }

    [MessageContract(WrapperName = "GetParametricSectionItem", WrapperNamespace = "GalreTia.Gateway", IsWrapped = true)]
    public class GetParametricSectionItemRequest
    {
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 0)] public Guid id;
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 1)] public int version;
    }

    [MessageContract(WrapperName = "GetParametricSectionItemResponse", WrapperNamespace = "GalreTia.Gateway", IsWrapped = true)]
    public class GetParametricSectionItemResponse
    {
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 0)] public ParametricSection GetParametricSectionItemResult;
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 1)] public SectionProperties props;
    }

    [MessageContract(WrapperName = "GetCustomSectionItem", WrapperNamespace = "GalreTia.Gateway", IsWrapped = true)]
    public class GetCustomSectionItemRequest
    {
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 0)] public Guid id;
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 1)] public int version;
    }

    [MessageContract(WrapperName = "GetCustomSectionItemResponse", WrapperNamespace = "GalreTia.Gateway", IsWrapped = true)]
    public class GetCustomSectionItemResponse
    {
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 0)] public CustomSection GetCustomSectionItemResult;
        [MessageBodyMember(Namespace = "GalreTia.Gateway", Order = 1)] public SectionProperties props;
    }
}
