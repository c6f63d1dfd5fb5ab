/*
 * Swaps an operation's serializer for a NetDataContractSerializer that records each object's CLR
 * type in the XML, built with the base behaviour's MaxItemsInObjectGraph and
 * IgnoreExtensionDataObject settings.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using System.ServiceModel.Description;
using System.Xml;

namespace SynoVex.Utility.WCF
{
    /// <summary>
    /// Serializes an operation's messages with the NetDataContractSerializer, which writes the
    /// CLR types, so both sides must share the contract assemblies.
    /// </summary>
    public class NetDataContractSerializerOperationBehavior : DataContractSerializerOperationBehavior
    {
        public NetDataContractSerializerOperationBehavior(OperationDescription operation)
            : base(operation)
        {
        }

        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            // type and knownTypes go unused because the written type names drive reading;
            // FormatterAssemblyStyle.Simple writes assembly names without their version, and the
            // null surrogate selector leaves types as they are.
            return new NetDataContractSerializer(name, ns, new StreamingContext(StreamingContextStates.All), MaxItemsInObjectGraph, IgnoreExtensionDataObject, FormatterAssemblyStyle.Simple, null);
        }

        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
        {
            return new NetDataContractSerializer(name, ns, new StreamingContext(StreamingContextStates.All), MaxItemsInObjectGraph, IgnoreExtensionDataObject, FormatterAssemblyStyle.Simple, null);
        }
    }
}
