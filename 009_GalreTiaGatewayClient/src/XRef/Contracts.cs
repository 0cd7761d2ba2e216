/*
 * Declares the exchange service's message contracts: a Message with sender and receiver Addresses,
 * a header, and BodyElements keyed by Category, each holding KeyValuePairs. Collections here are
 * arrays rather than Lists, but the serializer writes both as the same XML.
 */
using System;
using System.Runtime.Serialization;

namespace GalreTia.Gateway.Client.XRef
{
    // The message types of the exchange service reference (array form) that the other
    // reference files use.

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class Message
    {
        [DataMember] public Address From { get; set; }
        [DataMember] public Address To { get; set; }
        [DataMember] public MessageHeader Header { get; set; }
        /// <summary>
        /// Arrays have a fixed length, so adding an element means building a new array; a Body
        /// missing from the message deserializes as null, not as an empty array.
        /// </summary>
        [DataMember] public BodyElement[] Body { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class Address
    {
        [DataMember] public Guid ClientID { get; set; }
        [DataMember] public Platform SoftwarePlatform { get; set; }
        [DataMember] public string UserName { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class BodyElement
    {
        [DataMember] public Category Key { get; set; }
        [DataMember] public KeyValuePair[] Content { get; set; }
    }

    [DataContract(Namespace = "http://schemas.datacontract.org/2004/07/GalreTia.Gateway.Contracts")]
    public class KeyValuePair
    {
        [DataMember] public ElementKey Key { get; set; }
        [DataMember] public string AlternativeKey { get; set; }
        /// <summary>
        /// The runtime type of Value must be known to the DataContractSerializer, or serialization
        /// fails.
        /// </summary>
        [DataMember] public object Value { get; set; }
    }
}
