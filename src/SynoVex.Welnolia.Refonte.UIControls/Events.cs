namespace SynoVex.Welnolia.Refonte.UIControls
{
	using System;
	using System.Windows;

	public class EditModeChangedEventArgs : RoutedEventArgs
	{
		public bool EditMode { get; private set; }

		public EditModeChangedEventArgs(RoutedEvent routedEvent, bool editMode)
			: base(routedEvent)
		{
			EditMode = editMode;
		}
	}

	public class BackgroundTaskChangedEventArgs : RoutedEventArgs
	{
		public bool BackgroundTask { get; private set; }

		public BackgroundTaskChangedEventArgs(RoutedEvent routedEvent, bool longTask)
			: base(routedEvent)
		{
			BackgroundTask = longTask;
		}
	}

	public class FicheModifiedEventArgs : RoutedEventArgs
	{
		public object ExtraInfo { get; private set; }

		/// <summary>
		/// Always raised as FicheModifiedEvent with the given source, so handlers can tell which
		/// element reported the change.
		/// </summary>
		public	FicheModifiedEventArgs(object source, object extraInfo = null): this(Events.FicheModifiedEvent, source, extraInfo)
		{
		}

		private FicheModifiedEventArgs(RoutedEvent routedEvent, object source, object extraInfo)
			: base(routedEvent, source)
		{
			ExtraInfo = extraInfo;
		}
	}

	public class NavigationChangedEventArgs : RoutedEventArgs
	{
		public object To { get; private set; }

		public NavigationChangedEventArgs(RoutedEvent routedEvent, object to)
			: base(routedEvent)
		{
			To = to;
		}
	}

	/// <summary>
	/// Bubbling routed events raised by setting attached properties. Binding a property in XAML
	/// raises the matching event on that element, and ancestors subscribe through the Add/Remove
	/// methods.
	/// </summary>
	public class Events
	{
		#region EditMode property

		/// <summary>
		/// Ugly hack to allow for XAML bindings to "simulate" a routed event bound directly from the XAML.
		/// </summary>
		public event RoutedEventHandler EditModeChanged
		{
			// This instance event exists only for XAML to resolve the event name; subscribing
			// through it throws. Use AddEditModeChangedHandler.
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Adds a handler for the EditModeChanged attached event
		/// </summary>
		/// <param name="element">UIElement that listens to this event</param>
		/// <param name="handler">Event handler to be added</param>
		public static void AddEditModeChangedHandler(DependencyObject element, EventHandler<EditModeChangedEventArgs> handler)
		{
			((UIElement)element).AddHandler(Events.EditModeChangedEvent, handler);
		}

		/// <summary>
		/// Removes a handler for the EditModeChanged attached event
		/// </summary>
		/// <param name="element">UIElement that listens to this event</param>
		/// <param name="handler">Event handler to be removed</param>
		public static void RemoveEditModeChangedHandler(DependencyObject element, EventHandler<EditModeChangedEventArgs> handler)
		{
			((UIElement)element).RemoveHandler(Events.EditModeChangedEvent, handler);
		}

		/// <summary>
		/// Raises the EditModeChanged event on the specified object.
		/// Use this when you want to raise this event from outside this static class
		/// </summary>
		/// <param name="sender">Object to raise event on</param>
		/// <param name="editMode">Event arguments for the routed event that is raised</param>
		public static void RaiseEditModeChanged(object sender, bool editMode)
		{
			((UIElement)sender).RaiseEvent(new EditModeChangedEventArgs(EditModeChangedEvent, editMode));
		}

		/// <summary>
		/// Bubbling lets one ancestor catch edit-mode changes from any descendant.
		/// </summary>
		public static readonly RoutedEvent EditModeChangedEvent = EventManager.RegisterRoutedEvent("EditModeChanged",
																									RoutingStrategy.Bubble, typeof(EventHandler<EditModeChangedEventArgs>), typeof(Events));

		private static readonly DependencyProperty EditModeChangeProperty = DependencyProperty.RegisterAttached("EditModeChange", typeof(bool), typeof(Events), new PropertyMetadata(false, EditModeChangeProperyChanged));

		/// <summary>
		/// Called when EditModeChange gets changed on some object
		/// this method will raise an EditModeChanged event
		/// </summary>
		/// <param name="d">Object where the dependency property value has changed</param>
		/// <param name="e">Dependency property changed event arguments</param>
		private static void EditModeChangeProperyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// The null checks treat an unset value as false. The event is raised only on a real
			// change, so setting the same value again raises nothing.
			bool oldEditMode = e.OldValue != null && (bool)e.OldValue;
			bool newEditMode = e.NewValue != null && (bool)e.NewValue;
			if (oldEditMode != newEditMode)
			{
				// The element must be a UIElement; RaiseEditModeChanged casts and throws
				// otherwise.
				RaiseEditModeChanged(d, newEditMode);
			}
		}

		/// <summary>
		/// Gets the EditModeChange attached property form the specified target object.
		/// </summary>
		/// <param name="target">Object to get this attached property value from</param>
		/// <returns>Value of the EditModeChange property on the specified object</returns>
		public static bool GetEditModeChange(DependencyObject target)
		{
			return (bool)target.GetValue(EditModeChangeProperty);
		}

		/// <summary>
		/// Sets this attached property on the specified target object to the given value.
		/// </summary>
		/// <param name="target">Object to set the attached property on</param>
		/// <param name="value">Value of the attached property to set</param>
		public static void SetEditModeChange(DependencyObject target, bool value)
		{
			target.SetValue(EditModeChangeProperty, value);
		}

		#endregion

		#region BackgroundTask property

		/// <summary>
		/// Ugly hack to allow for XAML bindings to "simulate" a routed event bound directly from the XAML.
		/// </summary>
		public event RoutedEventHandler BackgroundTaskChanged
		{
			// Placeholder like EditModeChanged; subscribe with AddBackgroundTaskChangedHandler.
			add { throw new NotImplementedException(); }
			remove { throw new NotImplementedException(); }
		}

		/// <summary>
		/// Adds a handler for the BackgroundTaskChanged attached event
		/// </summary>
		/// <param name="element">UIElement that listens to this event</param>
		/// <param name="handler">Event handler to be added</param>
		public static void AddBackgroundTaskChangedHandler(DependencyObject element, EventHandler<BackgroundTaskChangedEventArgs> handler)
		{
			((UIElement)element).AddHandler(Events.BackgroundTaskChangedEvent, handler);
		}

		/// <summary>
		/// Removes a handler for the BackgroundTaskChanged attached event
		/// </summary>
		/// <param name="element">UIElement that listens to this event</param>
		/// <param name="handler">Event handler to be removed</param>
		public static void RemoveBackgroundTaskChangedHandler(DependencyObject element, EventHandler<BackgroundTaskChangedEventArgs> handler)
		{
			((UIElement)element).RemoveHandler(Events.BackgroundTaskChangedEvent, handler);
		}

		/// <summary>
		/// Raises the BackgroundTaskChanged event on the specified object.
		/// Use this when you want to raise this event from outside this static class
		/// </summary>
		/// <param name="sender">Object to raise event on</param>
		/// <param name="editMode">Event arguments for the routed event that is raised</param>
		public static void RaiseBackgroundTaskChanged(object sender, bool editMode)
		{
			((UIElement)sender).RaiseEvent(new BackgroundTaskChangedEventArgs(BackgroundTaskChangedEvent, editMode));
		}

		public static readonly RoutedEvent BackgroundTaskChangedEvent = EventManager.RegisterRoutedEvent("BackgroundTaskChanged",
																									RoutingStrategy.Bubble, typeof(EventHandler<BackgroundTaskChangedEventArgs>), typeof(Events));

		private static readonly DependencyProperty BackgroundTaskChangeProperty = DependencyProperty.RegisterAttached("BackgroundTaskChange", typeof(bool), typeof(Events), new PropertyMetadata(false, BackgroundTaskChangeProperyChanged));

		/// <summary>
		/// Called when BackgroundTaskChange gets changed on some object
		/// this method will raise an BackgroundTaskChanged event
		/// </summary>
		/// <param name="d">Object where the dependency property value has changed</param>
		/// <param name="e">Dependency property changed event arguments</param>
		private static void BackgroundTaskChangeProperyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Same rule as edit mode: raised only when the flag actually flips.
			bool oldEditMode = e.OldValue != null && (bool)e.OldValue;
			bool newEditMode = e.NewValue != null && (bool)e.NewValue;
			if (oldEditMode != newEditMode)
			{
				RaiseBackgroundTaskChanged(d, newEditMode);
			}
		}

		/// <summary>
		/// Gets the BackgroundTaskChange attached property form the specified target object.
		/// </summary>
		/// <param name="target">Object to get this attached property value from</param>
		/// <returns>Value of the BackgroundTaskChange property on the specified object</returns>
		public static bool GetBackgroundTaskChange(DependencyObject target)
		{
			return (bool)target.GetValue(BackgroundTaskChangeProperty);
		}

		/// <summary>
		/// Sets this attached property on the specified target object to the given value.
		/// </summary>
		/// <param name="target">Object to set the attached property on</param>
		/// <param name="value">Value of the attached property to set</param>
		public static void SetBackgroundTaskChange(DependencyObject target, bool value)
		{
			target.SetValue(BackgroundTaskChangeProperty, value);
		}

		#endregion

		#region FicheModified property

		/// <summary>
		/// Adds a handler for the FicheModified attached event
		/// </summary>
		/// <param name="element">UIElement that listens to this event</param>
		/// <param name="handler">Event handler to be added</param>
		public static void AddFicheModifiedHandler(DependencyObject element, EventHandler<FicheModifiedEventArgs> handler)
		{
			((UIElement)element).AddHandler(Events.FicheModifiedEvent, handler);
		}

		/// <summary>
		/// Removes a handler for the FicheModified attached event
		/// </summary>
		/// <param name="element">UIElement that listens to this event</param>
		/// <param name="handler">Event handler to be removed</param>
		public static void RemoveFicheModifiedHandler(DependencyObject element, EventHandler<FicheModifiedEventArgs> handler)
		{
			((UIElement)element).RemoveHandler(Events.FicheModifiedEvent, handler);
		}

		/// <summary>
		/// Raises the FicheModified event on the specified object.
		/// Use this when you want to raise this event from outside this static class
		/// </summary>
		/// <param name="sender">Object to raise event on</param>
		/// <param name="extraInfo">Extra info passed on notifying owner of change</param>
		public static void RaiseFicheModified(object sender, object extraInfo = null)
		{
			((UIElement)sender).RaiseEvent(new FicheModifiedEventArgs(sender, extraInfo));
		}

		public static readonly RoutedEvent FicheModifiedEvent = EventManager.RegisterRoutedEvent("FicheModified",
																									RoutingStrategy.Bubble, typeof(EventHandler<FicheModifiedEventArgs>), typeof(Events));
																								
		/// <summary>
		/// Any non-null value raises FicheModified with that value as ExtraInfo. Setting null
		/// raises nothing, so clearing the property to null lets the next identical value fire
		/// again, because an unchanged value never calls this callback.
		/// </summary>
		private static readonly DependencyProperty FicheModifiedInfoProperty = DependencyProperty.RegisterAttached("FicheModifiedInfo", typeof(object), typeof(Events), new PropertyMetadata(null, FicheModifiedInfoPropertyChanged));

		/// <summary>
		/// Called when FicheModifiedInfo gets changed on some object
		/// this method will raise an FicheModified event
		/// </summary>
		/// <param name="d">Object where the dependency property value has changed</param>
		/// <param name="e">Dependency property changed event arguments</param>
		private static void FicheModifiedInfoPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			if(e.NewValue != null)
				RaiseFicheModified(d, e.NewValue);
		}

		/// <summary>
		/// Gets the FicheModifiedInfo attached property form the specified target object.
		/// </summary>
		/// <param name="target">Object to get this attached property value from</param>
		/// <returns>Value of the FicheModifiedInfo property on the specified object</returns>
		public static object GetFicheModifiedInfo(DependencyObject target)
		{
			return target.GetValue(FicheModifiedInfoProperty);
		}

		/// <summary>
		/// Sets this attached property on the specified target object to the given value.
		/// </summary>
		/// <param name="target">Object to set the attached property on</param>
		/// <param name="extraInfo">Value of the attached property to set</param>
		public static void SetFicheModifiedInfo(DependencyObject target, object extraInfo)
		{
			target.SetValue(FicheModifiedInfoProperty, extraInfo);
		}
		
		#endregion
	}
}
