// Written for this build: Mono's WCF adds no serializer behavior to a contract's operations and builds
// its serializers without the DataContractResolver, so Resolver.SetResolver adds this behavior where
// none is found. It makes the serializers of the operation with the resolver, as .NET's own does.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel.Description;
using System.Xml;

namespace Pegasus.Opera3SE.IMS
{
    internal sealed class ResolvingSerializerBehavior : DataContractSerializerOperationBehavior
    {
        public ResolvingSerializerBehavior(OperationDescription operation) : base(operation)
        {
        }

        public override XmlObjectSerializer CreateSerializer(Type type, string name, string ns, IList<Type> knownTypes)
        {
            var dictionary = new XmlDictionary();
            return CreateSerializer(type, dictionary.Add(name), dictionary.Add(ns), knownTypes);
        }

        public override XmlObjectSerializer CreateSerializer(Type type, XmlDictionaryString name, XmlDictionaryString ns, IList<Type> knownTypes)
        {
            return new DataContractSerializer(type, new DataContractSerializerSettings
            {
                RootName = name,
                RootNamespace = ns,
                KnownTypes = knownTypes,
                MaxItemsInObjectGraph = MaxItemsInObjectGraph,
                DataContractResolver = DataContractResolver
            });
        }
    }
}
