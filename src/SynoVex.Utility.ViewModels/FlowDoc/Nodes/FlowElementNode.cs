/*
 * Builds an object of a given type through reflection each time Generate runs. The constructor
 * chooses a constructor up front. It first looks for one whose parameter types match the Type of
 * each constructor-parameter node. Failing that, it takes a single-parameter constructor that
 * accepts a list, dictionary or array, which is later fed a fresh collection of the generated
 * parameter values. Generate then creates the object, sets DataContext when the type has that
 * property, and applies each remaining attribute as a binding, a collection addition or a property
 * assignment. It adds generated children through IAddChild and passes up at most one items host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

namespace SynoVex.Utility.ViewModels.FlowDoc.Nodes
{
	/// <summary>
	/// This node reflection abilities to build the underlying types
	/// </summary>
	internal class FlowElementNode : ElementNode
	{
		/// <summary>
		/// Describes how generated constructor values are packed when the chosen constructor takes
		/// one collection; None means the values are passed as separate arguments.
		/// </summary>
		protected enum BaseCollectionType
		{
			None,
			Array,
			IList,
			IDictionary
		}


		private readonly ConstructorInfo m_ConstructorInfo;
		private readonly ICollection<Node> m_ConstructorParameters;
		/// <summary>
		/// Set only when the fallback collection constructor was chosen; Generate tests it for null
		/// to decide how to invoke the constructor.
		/// </summary>
		private readonly Type m_CollectionType;
		private readonly BaseCollectionType m_BaseCollectionType;
		private readonly PropertyInfo m_DataContextPropertyInfo;


		public FlowElementNode(IDictionary<string, object> attributes, ICollection<Node> childNodes, Type type, ICollection<Node> constructorParameters, string key)
			: base(attributes, childNodes, key, type)
		{
			if (type == null)
				throw new System.ArgumentNullException(nameof(type));

			m_DataContextPropertyInfo = type.GetProperty("DataContext");

			// we have a parameterized constructor
			if (constructorParameters != null)
				m_ConstructorParameters = constructorParameters;

			// With parameter nodes whose Type is string and Array, for example, the exact lookup
			// searches for a constructor taking (string, Array).
			Type[] constructorTypes;
			if (constructorParameters == null || constructorParameters.Count == 0)
				constructorTypes = Type.EmptyTypes;
			else
			{
				constructorTypes = new Type[constructorParameters.Count];
				int i = 0;
				foreach (Node node in constructorParameters)
					constructorTypes[i++] = node.Type;
			}

			// GetConstructor finds only public instance constructors with exactly these parameter
			// types; a null result starts the collection fallback.
			m_ConstructorInfo = type.GetConstructor(constructorTypes);
			if (m_ConstructorInfo == null)
			{
				// we should check for a single parameter that is a list
				foreach (ConstructorInfo ci in type.GetConstructors())
				{
					ParameterInfo[] pis = ci.GetParameters();
					// The first single-parameter constructor in reflection order that takes an
					// IList, IDictionary or Array is used. IList is tested first, and since an
					// array type is also an IList, IsArray sorts it into the Array case.
					if (pis.Length == 1)
					{
						Type paramType = pis[0].ParameterType;
						if (typeof(IList).IsAssignableFrom(paramType))
						{
							m_ConstructorInfo = ci;
							m_CollectionType = paramType;
							m_BaseCollectionType = paramType.IsArray ? BaseCollectionType.Array : BaseCollectionType.IList;
							break;
						}
						if (typeof(IDictionary).IsAssignableFrom(paramType))
						{
							m_ConstructorInfo = ci;
							m_CollectionType = paramType;
							m_BaseCollectionType = BaseCollectionType.IDictionary;
							break;
						}
						if (typeof(Array).IsAssignableFrom(paramType))
						{
							m_ConstructorInfo = ci;
							m_CollectionType = paramType;
							m_BaseCollectionType = BaseCollectionType.Array;
							break;
						}
					}
				}
				if (m_ConstructorInfo == null)
				{
					// The message lists the type names that were searched for, such as (String,
					// Array).
					StringBuilder constructorParametersString = new StringBuilder();
					foreach (Type t in constructorTypes)
					{
						if (constructorParametersString.Length > 0)
							constructorParametersString.Append(", ");
						constructorParametersString.Append(t.Name);
					}
					throw new System.Exception($"Cannot find constructor {type}({constructorParametersString.ToString()})");
				}
			}
		}


		public override Result Generate(GeneratorContext generatorContext, object dataContext)
		{
			if (!IsVisible(generatorContext, dataContext))
				return null;

			// Each constructor parameter node is generated against the same data context, in
			// collection order.
			Result[] constructorValues = null;
			if (m_ConstructorParameters != null)
			{
				constructorValues = new Result[m_ConstructorParameters.Count];
				int i = 0;
				foreach (Node cpNode in m_ConstructorParameters)
					constructorValues[i++] = cpNode.Generate(generatorContext, dataContext);
			}

			object obj;
			// Without a collection constructor, Result.GetValues turns missing parameter nodes
			// into a null argument array, which invokes the parameterless constructor.
			if (m_CollectionType == null)
				obj = m_ConstructorInfo.Invoke(Result.GetValues(constructorValues));
			else
			{
				// Other than an array, the collection type needs a public parameterless constructor.
				// A new collection is built on every Generate, so generated objects never share one.
				object generatedCollection = m_BaseCollectionType == BaseCollectionType.Array
					? Array.CreateInstance(m_CollectionType.GetElementType(), constructorValues.Length)
					: Activator.CreateInstance(m_CollectionType);
				// In the IDictionary case each Result.Key is read, which falls back to the value's
				// DictionaryKeyProperty when the node gave no key.
				switch (m_BaseCollectionType)
				{
					case BaseCollectionType.Array:
						Array arrayObj = (Array)generatedCollection;
						int ii = 0;
						foreach (Result cpResult in constructorValues)
							arrayObj.SetValue(cpResult.Value, ii++);
						break;
					case BaseCollectionType.IDictionary:
						IDictionary dict = (IDictionary)generatedCollection;
						foreach (Result cpResult in constructorValues)
							dict.Add(cpResult.Key, cpResult.Value);
						break;
					case BaseCollectionType.IList:
						IList list = (IList)generatedCollection;
						foreach (Result cpResult in constructorValues)
							list.Add(cpResult.Value);
						break;
				}

				obj = m_ConstructorInfo.Invoke(new[] { generatedCollection });
			}

			// When this element itself is marked IsItemsHost, the created object is the host;
			// otherwise a child may supply one.
			object itemsHost = m_IsItemsHost ? obj : null;

			// set the data context if the type we are generating allows it
			if (m_DataContextPropertyInfo != null)
				m_DataContextPropertyInfo.SetValue(obj, dataContext, null);

			// ElementNode has already removed IsItemsHost from Attributes, and also Visibility
			// when the type lacks a Visibility property. Every other key must name a public
			// instance property, or an exception is thrown.
			foreach (var attribute in Attributes)
			{
				string propertyName = attribute.Key;
				object value = attribute.Value;
				Result evaluatedAttributeValue;
				bool track = true;

				PropertyInfo propInfo = Type.GetProperty(propertyName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.FlattenHierarchy);
				if (propInfo == null)
					throw new System.Exception($"Type {Type} does not have property {attribute.Key}");

				// dependency properties are a special case
				if (typeof(DependencyObject).IsAssignableFrom(Type))
				{
					// A dependency property is recognised by a public static field named after the
					// property plus Property; for example, the attribute Text finds TextProperty.
					FieldInfo fieldInfo = Type.GetField(attribute.Key + "Property", BindingFlags.Static | BindingFlags.Public | BindingFlags.FlattenHierarchy);
					bool isDependencyProperty = (fieldInfo != null && typeof(DependencyProperty).IsAssignableFrom(fieldInfo.FieldType));

					// A binding on a dependency property is attached through BindingOperations,
					// and the rest of the handling for that attribute is skipped.
					if (isDependencyProperty && attribute.Value is BindingBase)
					{
						DependencyProperty dependencyProperty = (DependencyProperty)fieldInfo.GetValue(obj);
						BindingOperations.SetBinding((DependencyObject)obj, dependencyProperty, (BindingBase)attribute.Value);
						continue;
					}
					else
						track = !isDependencyProperty;
				}

				// Tracking is off for dependency properties and on for plain properties or types
				// that are not DependencyObjects; GeneratorContext.EvaluateBinding decides what
				// tracking does.
				evaluatedAttributeValue = EvaluateValue(attribute.Value, propInfo.PropertyType, generatorContext, dataContext, track);

				// Collection-typed properties are filled in place rather than replaced. The list
				// from the getter receives either each element of an array of Results, as
				// ValueNode produces, or the single value.
				if (typeof(IList).IsAssignableFrom(propInfo.PropertyType))
				{
					IList list = (IList)propInfo.GetValue(obj, null);
					if (evaluatedAttributeValue.Value is Array)
					{
						foreach (Result resValue in (Array)evaluatedAttributeValue.Value)
							list.Add(resValue.Value);
					}
					else
						list.Add(evaluatedAttributeValue.Value);
				}
				else if (typeof(IDictionary).IsAssignableFrom(propInfo.PropertyType))
				{
					// Dictionary properties expect the value to be an array of Results and add
					// each value under its Key.
					IDictionary dict = (IDictionary)propInfo.GetValue(obj, null);
					foreach (Result resValue in (Array)evaluatedAttributeValue.Value)
						dict.Add(resValue.Key, resValue.Value);
				}
				else
				{
					if (propInfo.CanWrite)
						propInfo.SetValue(obj, evaluatedAttributeValue.Value, null);
					else
						throw new System.Exception($"Don't know how to assign property {propInfo.Name} of type {Type}");
				}
			}

			// Text children go straight to AddText. Other children are generated and their values
			// added, and a list of Results from a template or items node is flattened one level.
			if (ChildNodes != null && ChildNodes.Count > 0)
			{
				IAddChild addObj = obj as IAddChild;

				foreach (Node childNode in ChildNodes)
				{
					if (childNode is TextNode)
						addObj.AddText(((TextNode)childNode).Text);
					else
					{
						Result childValue = childNode.Generate(generatorContext, dataContext);
						if (childValue != null)
						{
							if (childValue.ItemsHost != null)
							{
								// Only one items host may appear among this element and the
								// results of its direct children.
								if (itemsHost == null)
									itemsHost = childValue.ItemsHost;
								else
									throw new System.Exception("The IsItemsHost attribute specified more than once");
							}

							if (childValue.Value is IEnumerable<Result>)
							{
								foreach (var r in (IEnumerable<Result>)childValue.Value)
									addObj.AddChild(r.Value);
							}
							else
								addObj.AddChild(childValue.Value);
						}
					}
				}
			}

			// The key travels with the object so that a parent's dictionary constructor or
			// property can file it.
			return new Result(obj, m_Key) { ItemsHost = itemsHost };
		}
	}
}
