/*
 * A do-nothing implementation of the WCF IDataContractSurrogate hooks. Every type maps to itself
 * and objects pass through unchanged both when serializing and when deserializing. No custom data
 * is exported, and imported type declarations come back as given, so using it leaves the data
 * contract as it would be without a surrogate.
 */
using System;
using System.CodeDom;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Adapters
{
	/// <summary>
	/// Provides methods to manage how data returned from a service is serialized or deserialized to maintain interoperability with Web services. 
	/// </summary>
	class DataContractSurrogate : IDataContractSurrogate
	{
		public Object GetCustomDataToExport(Type clrType, Type dataContractType)
		{
			return null;
		}

		public Object GetCustomDataToExport(MemberInfo memberInfo, Type dataContractType)
		{
			return null;
		}

		public Type GetDataContractType(Type type)
		{
			return type;
		}

		public Object GetDeserializedObject(Object obj, Type targetType)
		{
			return obj;
		}

		public void GetKnownCustomDataTypes(Collection<Type> customDataTypes)
		{
		}

		public Object GetObjectToSerialize(Object obj, Type targetType)
		{
			return obj;
		}

		/// <summary>
		/// Returning null leaves the importer to resolve the referenced type by its usual rules.
		/// </summary>
		public Type GetReferencedTypeOnImport(string typeName, string typeNamespace, Object customData)
		{
			return null;
		}

		public CodeTypeDeclaration ProcessImportedType(CodeTypeDeclaration typeDeclaration, CodeCompileUnit compileUnit)
		{
			return typeDeclaration;
		}
	}
}
