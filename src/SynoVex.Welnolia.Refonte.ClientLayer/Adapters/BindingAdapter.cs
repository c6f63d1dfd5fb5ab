using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace SynoVex.Welnolia.Refonte.ClientLayer.Adapters
{
	/// <summary>
	/// The base class for all adapters.
	/// </summary>
	/// <typeparam name="T"></typeparam>
	public class BindingAdapter<T> : INotifyPropertyChanged, IEditableObject
	{
		#region static members

		/// <summary>
		/// Provides per property static information:
		/// * PropertyInfo: the PropertyInfo object giving access to the value getter and setter and to 
		///   the associated PropertyAttributes
		/// * PropChangedEventArgs: the invariant PropertyChangedEventArgs for notifying the binding of property changes
		/// </summary>
		private static readonly IDictionary<string, PropInfo> m_PropInfo;
		private static readonly PropertyChangedEventArgs m_HasChangedPropertyEventArgs = new PropertyChangedEventArgs("HasChanges");

		#endregion static members

		#region instance fields

		/// <summary>
		/// Caches the original values of the properties in order to implement the Cancel() method of IEditableObject
		/// It will contain entries only for properties for which the setter has been called at least once.
		/// If not null, signals that the change-tracking mechanism is on, between BeginEdit and CancelEdit/EndEdit
		/// </summary>
		private IDictionary<string, object> m_OriginalPropertyValues;

		/// <summary>
		/// Set to true if any property has been modified since the start of edit time
		/// </summary>
		private bool m_HasChanges;

		private bool m_IsFirstInList;
		private bool m_IsLastInList;

		#endregion instance fields

		#region instance properties

		/// <summary>
		/// Kept in step by the owning BindingListAdapter so item templates can style the first and
		/// last rows.
		/// </summary>
		public bool IsFirstInList
		{
			get
			{
				return m_IsFirstInList;
			}
			set
			{
				if (m_IsFirstInList != value)
				{
					m_IsFirstInList = value;
					NotifyPropertyChanged(m_IsFirstInListPropertyEventArgs);
				}
			}
		}

		private static readonly PropertyChangedEventArgs m_IsFirstInListPropertyEventArgs = new PropertyChangedEventArgs("IsFirstInList");

		public bool IsLastInList
		{
			get
			{
				return m_IsLastInList;
			}
			set
			{
				if (m_IsLastInList != value)
				{
					m_IsLastInList = value;
					NotifyPropertyChanged(m_IsLastInListPropertyEventArgs);
				}
			}
		}

		private static readonly PropertyChangedEventArgs m_IsLastInListPropertyEventArgs = new PropertyChangedEventArgs("IsLastInList");

		#endregion instance properties

		#region fields

		/// <summary>
		/// The instance being adapted
		/// </summary>
		public readonly T Instance;

		#endregion fields

		#region construction / destruction

		/// <summary>
		/// Builds the name lookup once per closed type T, so every adapter over the same T shares
		/// one table and one set of PropertyChangedEventArgs. Only public instance properties are
		/// listed; GetProperty and SetProperty throw KeyNotFoundException for any other name.
		/// </summary>
		static BindingAdapter()
		{
			m_PropInfo = new Dictionary<string, PropInfo>();
			foreach (PropertyInfo pi in typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				m_PropInfo.Add(pi.Name, new PropInfo(pi, new PropertyChangedEventArgs(pi.Name)));
			}
		}

		protected BindingAdapter(T instance)
		{
			Instance = instance;
		}

		#endregion construction / destruction

		#region implementation of INotifyPropertyChanged

		public event PropertyChangedEventHandler PropertyChanged;

		#endregion implementation of INotifyPropertyChanged

		#region implementation of IEditableObject

		/// <summary>
		/// Calling BeginEdit again while an edit is open keeps the existing dictionary, so the
		/// values cached by the first call stay the ones restored on cancel.
		/// </summary>
		public virtual void BeginEdit()
		{
			if (m_OriginalPropertyValues == null)
			{
				m_OriginalPropertyValues = new Dictionary<string, object>();
			}
		}

		/// <summary>
		/// Each restore goes through SetProperty, which raises a change notification per property.
		/// The dictionary is cleared only afterwards, because setting it to null first would stop
		/// SetProperty from seeing that an edit is open.
		/// </summary>
		public virtual void CancelEdit()
		{
			if (m_OriginalPropertyValues != null)
			{
				foreach (KeyValuePair<string, object> kv in m_OriginalPropertyValues)
				{
					SetProperty(kv.Key, kv.Value);
				}
				m_OriginalPropertyValues = null;
				m_HasChanges = false;
				NotifyPropertyChanged(m_HasChangedPropertyEventArgs);
			}
		}

		/// <summary>
		/// EndEdit keeps the current values and stops tracking, but m_HasChanges stays true until a
		/// later CancelEdit.
		/// </summary>
		public virtual void EndEdit()
		{
			m_OriginalPropertyValues = null;
		}

		#endregion implementation of IEditableObject

		#region other stuff

		public override string ToString()
		{
			return Instance.ToString();
		}

		#endregion other stuff

		#region internal API

		protected void NotifyPropertyChanged(PropertyChangedEventArgs e)
		{
			if (PropertyChanged != null)
			{
				PropertyChanged(this, e);
			}
		}

		/// <summary>
		/// Helper method implementing the getter
		/// </summary>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		protected object GetProperty(string propertyName)
		{
			return m_PropInfo[propertyName].PropertyInfo.GetValue(Instance, null);
		}

		/// <summary>
		/// Helper method implementing the getter
		/// </summary>
		/// <typeparam name="V">The type of the property implemented by the calling getter</typeparam>
		/// <param name="propertyName"></param>
		/// <returns></returns>
		protected V GetProperty<V>(string propertyName)
		{
			return (V)GetProperty(propertyName);
		}

		/// <summary>
		/// Helper method implementing the setter
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="value"></param>
		protected void SetProperty(string propertyName, object value)
		{
			PropInfo propInfo = m_PropInfo[propertyName];

			// remember the original value while editing, in order to 
			// be able to cancel the changes
			if (m_OriginalPropertyValues != null &&
				!m_OriginalPropertyValues.ContainsKey(propertyName))
			{
				// The value is read before SetValue overwrites it. HasChanges is raised only on
				// the first change of an edit, not on every set.
				m_OriginalPropertyValues.Add(propertyName, GetProperty(propertyName));
				if (!m_HasChanges)
				{
					m_HasChanges = true;
					NotifyPropertyChanged(m_HasChangedPropertyEventArgs);
				}
			}

			// The setter runs even when the new value equals the current one, and a notification
			// is raised anyway.
			propInfo.PropertyInfo.SetValue(Instance, value, null);
			NotifyPropertyChanged(propInfo.PropertyChangedEventArgs);
		}

		public bool HasChanges
		{
			get
			{
				return m_HasChanges;
			}
		}

		#endregion internal API

		#region internal classes

		private class PropInfo
		{
			public readonly PropertyInfo PropertyInfo;
			public readonly PropertyChangedEventArgs PropertyChangedEventArgs;

			public PropInfo(PropertyInfo propertyInfo, PropertyChangedEventArgs propertyChangedEventArgs)
			{
				PropertyInfo = propertyInfo;
				PropertyChangedEventArgs = propertyChangedEventArgs;
			}
		}
		#endregion internal classes
	}
}
