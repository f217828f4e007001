/*
 * Maps message types to and from fixed XML names during data contract serialization. At
 * construction it caches every subclass of MessageBase found in that class's assembly, plus
 * CommonRequestHeader. Cached types are written under their full .NET name in one shared namespace
 * and read back by that name, while other types go to the default known-type resolver.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.Xml;
using System.Reflection;

namespace Pegasus.Opera3SE.IMS
{
    internal sealed class SharedTypeResolver : DataContractResolver
    {
        /// <summary>
        /// Keyed by full type name; each XmlDictionary holds that name and the namespace string, so
        /// lookups return XmlDictionaryString instances from it.
        /// </summary>
        private readonly Dictionary<string, XmlDictionary> _cache = new Dictionary<string, XmlDictionary>();
        private const string AssemName = "http://pegasus.co.uk/OperaIMS";

        public SharedTypeResolver()
        {
            var baseType = typeof(Messages.MessageBase);
            // IsSubclassOf includes indirect subclasses but not MessageBase itself.
            foreach (var oneType in Assembly.GetAssembly(baseType).GetTypes().Where(T => T.IsSubclassOf(baseType)))
            {
                AddTypeToCache(oneType);
            }
            AddTypeToCache(typeof(Messages.CommonRequestHeader));
        }

        private void AddTypeToCache(Type oneType)
        {
            var specificDictionary = new XmlDictionary();
            specificDictionary.Add(oneType.FullName); specificDictionary.Add(AssemName);
            _cache.Add(oneType.FullName, specificDictionary);
        }

        public override bool TryResolveType(Type dataContractType, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
        {
            // Example: EmptyMessage is written with the name
            // Pegasus.Opera3SE.IMS.Messages.EmptyMessage and the namespace AssemName.
            if (_cache.ContainsKey(dataContractType.FullName))
            {
                var specificDictionary = _cache[dataContractType.FullName];
                specificDictionary.TryLookup(dataContractType.FullName, out XmlDictionaryString specType);
                specificDictionary.TryLookup(AssemName, out XmlDictionaryString specAssem);
                typeName = specType;
                typeNamespace = specAssem;
                return true;
            }

            knownTypeResolver.TryResolveType(dataContractType, declaredType, null, out typeName, out typeNamespace);
            return true;
        }

        public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
        {
            // The default resolver is tried first; the cache only answers for names that resolver
            // does not know.
            var resolved = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
            if (resolved != null)
            {
                return resolved;
            }

            if (typeName != null && typeNamespace == AssemName && _cache.ContainsKey(typeName))
            {
                // Type.GetType receives the full type name without an assembly name.
                return Type.GetType(typeName);
            }

            return null;
        }
    }
}
