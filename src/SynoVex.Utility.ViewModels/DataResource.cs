/*
 * Freezable carrying one untyped dependency property, BindingTarget. CreateInstanceCore builds the
 * runtime type through Activator, so subclasses clone as themselves but need a public
 * parameterless constructor.
 */
using System;
using System.Windows;

namespace SynoVex.Utility.ViewModels
{
	public class DataResource : Freezable
	{
		public DataResource()
		{
		}

		#region BindingTarget DependencyProperty

		public static readonly DependencyProperty BindingTargetProperty =
			DependencyProperty.Register(
				name: "BindingTarget",
				propertyType: typeof(object),
				ownerType: typeof(DataResource),
				typeMetadata: new UIPropertyMetadata() { }
			);

		public object BindingTarget
		{
			get { return GetValue(BindingTargetProperty); }
			set { SetValue(BindingTargetProperty, value); }
		}

		#endregion

		#region Freezable

		protected override Freezable CreateInstanceCore()
		{
			return (Freezable)Activator.CreateInstance(GetType());
		}

		/// <summary>
		/// Sealed, and only defers to Freezable's default copy of dependency property values.
		/// </summary>
		protected sealed override void CloneCore(Freezable sourceFreezable)
		{
			base.CloneCore(sourceFreezable);
		}

		#endregion
	}
}
