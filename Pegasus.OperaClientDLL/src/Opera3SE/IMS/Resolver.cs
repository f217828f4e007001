using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml;
using System.ServiceModel;
using System.ServiceModel.Description;

namespace Pegasus.Opera3SE.IMS
{
	// This resolver works around the problem of the server & client having sub-classes with the same name but in different assemblies
	// (The problem is entirely caused by deficient diagnostics in WCF, specifically:-
	// when it fails to cast its generic incoming data "object" to one of its subclasses, it doesn't say which assembly the subclass came from!!)

	public static class Resolver
	{
		/// <summary>
		/// Replaces the resolver on every operation that uses DataContractSerializer, so it must
		/// run before the endpoint is opened.
		/// </summary>
		public static void SetResolver(ServiceEndpoint endpoint)
		{
			foreach (OperationDescription op in endpoint.Contract.Operations)
			{
				DataContractSerializerOperationBehavior behavior = op.Behaviors.Find<DataContractSerializerOperationBehavior>() as DataContractSerializerOperationBehavior;
				if (behavior != null)
				{
					behavior.DataContractResolver = new SharedTypeResolver();
				}
			}
		}
	}

	internal sealed class SharedTypeResolver : DataContractResolver
	{
		const string AssemName = "http://ims-vendor.example/OperaIMS";
		private Dictionary<string, XmlDictionary> _cache = new Dictionary<string, XmlDictionary>();

		public SharedTypeResolver()
		{
			var baseType = typeof(Messages.MessageBase);
			// Only MessageBase subclasses in the same assembly as MessageBase are cached, nested
			// ones included.
			IEnumerable<Type> foundTypes = Assembly.GetAssembly(baseType).GetTypes().Where(T => T.IsSubclassOf(baseType));

			foreach (Type oneType in foundTypes)
				AddTypeToCache(oneType);

			AddTypeToCache(typeof(Messages.CommonRequestHeader));
		}

		private void AddTypeToCache(Type oneType)
		{
			var classDictionary = new XmlDictionary();
			classDictionary.Add(oneType.FullName);
			classDictionary.Add(AssemName);
			_cache.Add(oneType.FullName, classDictionary);
		}

		/// <summary>
		/// Cached types are written with their full type name and the fixed namespace; all others
		/// go to the default resolver.
		/// </summary>
		public override bool TryResolveType(Type dataContractType, Type declaredType, DataContractResolver knownTypeResolver, out XmlDictionaryString typeName, out XmlDictionaryString typeNamespace)
		{
			if (_cache.ContainsKey(dataContractType.FullName))
			{
				XmlDictionary classDictionary = _cache[dataContractType.FullName];

				classDictionary.TryLookup(dataContractType.FullName, out XmlDictionaryString elementName);
				classDictionary.TryLookup(AssemName, out XmlDictionaryString elementNamespace);
				typeName = elementName;
				typeNamespace = elementNamespace;
			}
			else
				knownTypeResolver.TryResolveType(dataContractType, declaredType, null, out typeName, out typeNamespace);
			return true;
		}

		public override Type ResolveName(string typeName, string typeNamespace, Type declaredType, DataContractResolver knownTypeResolver)
		{
			// The default resolver is tried first; Type.GetType with a name that is not
			// assembly-qualified searches only the calling assembly and mscorlib, which holds the
			// cached types.
			Type resolved = knownTypeResolver.ResolveName(typeName, typeNamespace, declaredType, null);
			if (resolved == null && typeName != null && _cache.ContainsKey(typeName))
				resolved = Type.GetType(typeName);
			return resolved;
		}
	}
}
