/*
 * Exposes the properties of a model object of type T as if they belonged to the wrapper, so data
 * binding can work through ICustomTypeDescriptor. The static constructor runs once per T. It
 * builds one DataRefPropertyDescriptor for each property of T and a map from each original
 * descriptor to its wrapper, and every instance for that T shares them. Reads and writes through
 * the wrapper descriptors go to whatever the abstract Data property returns, and each write raises
 * PropertyChanged for that property. The other ICustomTypeDescriptor members answer with T's type
 * metadata.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;

namespace SynoVex.Utility
{
	/*
	 * Base class for bi-directional MVVM (Model-View-ViewModel), i.e. automatic change references between view and model,
	 * using VM.Data = Model
	 */
	public abstract class DataRefBase<T> : ICustomTypeDescriptor, INotifyPropertyChanged where T : class
	{
		#region Documentation
		/*
		 * Bi-Directional MVVM = Model-View-ViewModel adaptation for updating model as well (via ViewModel.Data.{property} = Value)
		 */
		#endregion

		private static readonly IDictionary<PropertyDescriptor, PropertyDescriptor> PropertyMap;
		/// <summary>
		/// The static constructor fills this with one wrapper descriptor per property of T.
		/// GetProperties() hands this same instance to every caller, and NotifyAllPropertiesChanged
		/// walks it.
		/// </summary>
		internal static readonly PropertyDescriptorCollection PropertyDescriptorCollection = new PropertyDescriptorCollection(null);

		private class DataRefPropertyDescriptor : PropertyDescriptor
		{
			public readonly PropertyDescriptor OriginalPropertyDescriptor;
			/// <summary>
			/// Built once per property, so every change notification for that property reuses one
			/// event args object.
			/// </summary>
			public readonly PropertyChangedEventArgs PropertyChangedEventArgs;

			public DataRefPropertyDescriptor(PropertyDescriptor originalPropertyDescriptor)
				: base(originalPropertyDescriptor)
			{
				this.OriginalPropertyDescriptor = originalPropertyDescriptor;
				this.PropertyChangedEventArgs = new PropertyChangedEventArgs(originalPropertyDescriptor.Name);
			}

			public override bool CanResetValue(object component)
			{
				return false;
			}

			/// <summary>
			/// This is the wrapper type rather than T, because the component passed to GetValue and
			/// SetValue is the wrapper instance, which is then cast.
			/// </summary>
			public override Type ComponentType
			{
				get { return typeof(DataRefBase<T>); }
			}

			public override object GetValue(object component)
			{
				return ((DataRefBase<T>)component).GetValue(this.OriginalPropertyDescriptor);
			}

			public override bool IsReadOnly
			{
				get { return this.OriginalPropertyDescriptor.IsReadOnly; }
			}

			public override Type PropertyType
			{
				get { return this.OriginalPropertyDescriptor.PropertyType; }
			}

			public override void ResetValue(object component)
			{
				throw new NotSupportedException();
			}

			public override void SetValue(object component, object value)
			{
				((DataRefBase<T>)component).SetValue(this, value);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return this.OriginalPropertyDescriptor.ShouldSerializeValue(component);
			}
		}

		/// <summary>
		/// While Data is null the write is dropped and no event is raised. Otherwise the value goes
		/// to the model first, and then PropertyChanged fires with the property's cached args.
		/// </summary>
		private void SetValue(DataRefPropertyDescriptor propertyDescriptor, object value)
		{
			var data = this.Data;
			if (data != null)
			{
				propertyDescriptor.OriginalPropertyDescriptor.SetValue(data, value);
				this.NotifyPropertyChanged(propertyDescriptor);
			}
		}

		/// <summary>
		/// Every property reads as null while Data is null.
		/// </summary>
		private object GetValue(PropertyDescriptor propertyDescriptor)
		{
			var data = this.Data;
			return (data != null ? propertyDescriptor.GetValue(data) : null);
		}


		static DataRefBase()
		{
			PropertyDescriptorCollection typeProperties = TypeDescriptor.GetProperties(typeof(T));
			PropertyMap = new Dictionary<PropertyDescriptor, PropertyDescriptor>(typeProperties.Count);
			foreach (PropertyDescriptor property in typeProperties)
			{
				var property2 = new DataRefPropertyDescriptor(property);
				PropertyMap.Add(property, property2);
				PropertyDescriptorCollection.Add(property2);
			}
		}

		public abstract T Data { get; }

		public event PropertyChangedEventHandler PropertyChanged;

		private void NotifyPropertyChanged(DataRefPropertyDescriptor propertyDescriptor)
		{
			if (this.PropertyChanged != null)
			{
				this.PropertyChanged(this, propertyDescriptor.PropertyChangedEventArgs);
			}
		}

		/// <summary>
		/// Raises one PropertyChanged per property of T, each carrying its own property name.
		/// </summary>
		protected void NotifyAllPropertiesChanged()
		{
			foreach (DataRefPropertyDescriptor propertyDescriptor in PropertyDescriptorCollection)
			{
				this.NotifyPropertyChanged(propertyDescriptor);
			}
		}

		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes(typeof(T));
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName(typeof(T));
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this);
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter(typeof(T));
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(typeof(T));
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty(typeof(T));
		}

		public object GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(typeof(T), editorBaseType);
		}

		public EventDescriptorCollection GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(typeof(T), attributes);
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents(typeof(T));
		}

		/// <summary>
		/// Filters T's properties by the given attributes, then swaps each one for its wrapper
		/// through PropertyMap. The lookup requires TypeDescriptor to return the same descriptor
		/// instances the static constructor stored, otherwise the indexer throws
		/// KeyNotFoundException.
		/// </summary>
		public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
		{
			var result = new PropertyDescriptorCollection(null);
			foreach (PropertyDescriptor propertyDescriptor in TypeDescriptor.GetProperties(typeof(T), attributes))
			{
				result.Add(PropertyMap[propertyDescriptor]);
			}
			return result;
		}

		public PropertyDescriptorCollection GetProperties()
		{
			return PropertyDescriptorCollection;
		}

		/// <summary>
		/// Returns the wrapper itself, because that is the component the wrapper descriptors cast
		/// and read from.
		/// </summary>
		public object GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}
	}
}
