#region include

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using SynoVex.Welnolia.Refonte.Shared;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
	/// <summary>
	/// Date field that keeps four values in step: the typed Text, its converted WelnoliaValue, and
	/// the IsBC and IsUncertain flags, with an optional ObvoLioValue that can replace the user's date
	/// through the ObvoLio button.
	/// </summary>
	[TemplatePart(Name = PART_TextBox, Type = typeof(TextBox))]
	[TemplatePart(Name = PART_IsBCCheckBox, Type = typeof(CheckBox))]
	[TemplatePart(Name = PART_IsUncertainCheckBox, Type = typeof(CheckBox))]
	[TemplatePart(Name = PART_ObvoLioButton, Type = typeof(Button))]
	public class WelnoliaObvoLioFrenchDateControl : Control
	{
		#region XAML Parts

		internal const string PART_TextBox = "PART_TextBox";
		internal const string PART_IsBCCheckBox = "PART_IsBCCheckBox";
		internal const string PART_IsUncertainCheckBox = "PART_IsUncertainCheckBox";
		internal const string PART_ObvoLioButton = "PART_ObvoLioButton";

		#endregion

		private Button m_ObvoLioButton;
		/// <summary>
		/// Reentrancy guard. Each callback below writes the other properties, which would fire
		/// their callbacks again; while this is true those callbacks return at once, so one edit
		/// updates everything exactly once without loops.
		/// </summary>
		private bool m_UpdatingInternally;

		#region Properties

		private static readonly DependencyProperty WelnoliaValueProperty = DependencyProperty.Register("WelnoliaValue",
																									  typeof(string),
																									  typeof(WelnoliaObvoLioFrenchDateControl),
																									  new FrameworkPropertyMetadata(null,
																																	FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
																																	WelnoliaValueChangedCallback,
																																	CoerceWelnoliaValueCallback));

		public string WelnoliaValue
		{
			get { return (string)GetValue(WelnoliaValueProperty); }
			set { SetValue(WelnoliaValueProperty, value); }
		}

		private static readonly DependencyProperty ObvoLioValueProperty = DependencyProperty.Register("ObvoLioValue",
																								  typeof(string),
																								  typeof(WelnoliaObvoLioFrenchDateControl),
																								  new FrameworkPropertyMetadata(null,
																																FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
																																ObvoLioValueChangedCallback));

		public string ObvoLioValue
		{
			get { return (string)GetValue(ObvoLioValueProperty); }
			set { SetValue(ObvoLioValueProperty, value); }
		}

		private static readonly DependencyProperty TextProperty = DependencyProperty.Register("Text",
																							  typeof(string),
																							  typeof(WelnoliaObvoLioFrenchDateControl),
																							  new FrameworkPropertyMetadata("",
																															FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
																															TextChangedCallback));

		public string Text
		{
			get { return (string)GetValue(TextProperty); }
			set { SetValue(TextProperty, value); }
		}

		private static readonly DependencyProperty IsBCProperty = DependencyProperty.Register("IsBC",
																							  typeof(bool),
																							  typeof(WelnoliaObvoLioFrenchDateControl),
																							  new FrameworkPropertyMetadata(false,
																															FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
																															IsBCChangedCallback));

		public bool IsBC
		{
			get { return (bool)GetValue(IsBCProperty); }
			set { SetValue(IsBCProperty, value); }
		}

		private static readonly DependencyProperty BCAllowedProperty = DependencyProperty.Register("BCAllowed",
																								   typeof(bool),
																								   typeof(WelnoliaObvoLioFrenchDateControl),
																								   new FrameworkPropertyMetadata(true,
																																 FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public bool BCAllowed
		{
			get { return (bool)GetValue(BCAllowedProperty); }
			set { SetValue(BCAllowedProperty, value); }
		}


		private static readonly DependencyProperty IsUncertainProperty = DependencyProperty.Register("IsUncertain",
																									 typeof(bool),
																									 typeof(WelnoliaObvoLioFrenchDateControl),
																									 new FrameworkPropertyMetadata(false,
																																   FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
																																   IsUncertainChangedCallback));

		public bool IsUncertain
		{
			get { return (bool)GetValue(IsUncertainProperty); }
			set { SetValue(IsUncertainProperty, value); }
		}

		/// <summary>
		/// Read-only outside the control; true unless non-blank text fails to convert.
		/// </summary>
		private static readonly DependencyPropertyKey IsTextValidPropertyKey = DependencyProperty.RegisterReadOnly("IsTextValid",
																												   typeof(bool),
																												   typeof(WelnoliaObvoLioFrenchDateControl),
																												   new FrameworkPropertyMetadata(true));

		private static readonly DependencyProperty IsTextValidProperty = IsTextValidPropertyKey.DependencyProperty;

		public bool IsTextValid
		{
			get { return (bool)GetValue(IsTextValidProperty); }
			private set { SetValue(IsTextValidPropertyKey, value); }
		}

		private static readonly DependencyProperty UncertainAllowedProperty = DependencyProperty.Register("UncertainAllowed",
																										  typeof(bool),
																										  typeof(WelnoliaObvoLioFrenchDateControl),
																										  new FrameworkPropertyMetadata(false,
																																		FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

		public bool UncertainAllowed
		{
			get { return (bool)GetValue(UncertainAllowedProperty); }
			set { SetValue(UncertainAllowedProperty, value); }
		}

		#endregion

		static WelnoliaObvoLioFrenchDateControl()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(WelnoliaObvoLioFrenchDateControl), new FrameworkPropertyMetadata(typeof(WelnoliaObvoLioFrenchDateControl)));
		}

		public WelnoliaObvoLioFrenchDateControl()
		{
		}

		#region Callbacks

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			// On recupere le bouton date et on lui met le datasource avec le binding adequat
			var textBox = (TextBox)GetTemplateChild(PART_TextBox);
			// Parts are optional; a template missing any of them just loses that piece of
			// behaviour.
			if (textBox != null)
			{
				var textBinding = new Binding(TextProperty.Name);
				textBinding.Source = this;
				textBinding.Mode = BindingMode.TwoWay;
				textBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged; // pour qu'on recoive l'info de la saisie en continu (evite d'avoir a locker quand on quitte pour que ca prenne la modif)
				textBox.SetBinding(TextBox.TextProperty, textBinding);
			}

			var checkBox = (CheckBox)GetTemplateChild(PART_IsBCCheckBox);
			if (checkBox != null)
			{
				// BCAllowed is only read here, when the template is applied; changing it later
				// does not show, hide or bind the checkbox.
				checkBox.Visibility = BCAllowed == true ? Visibility.Visible : Visibility.Collapsed;
				if (BCAllowed == true)
				{
					var checkedBinding = new Binding(IsBCProperty.Name);
					checkedBinding.Source = this;
					checkedBinding.Mode = BindingMode.TwoWay;
					checkedBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
					checkBox.SetBinding(CheckBox.IsCheckedProperty, checkedBinding);
				}
			}

			var uncertainCheckBox = (CheckBox)GetTemplateChild(PART_IsUncertainCheckBox);
			if (uncertainCheckBox != null)
			{
				// UncertainAllowed visibility is likewise fixed at template time, but the binding
				// is always made, unlike the BC checkbox.
				uncertainCheckBox.Visibility = UncertainAllowed ? Visibility.Visible : Visibility.Collapsed;
				var checkedBinding = new Binding(IsUncertainProperty.Name);
				checkedBinding.Source = this;
				checkedBinding.Mode = BindingMode.TwoWay;
				checkedBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
				uncertainCheckBox.SetBinding(CheckBox.IsCheckedProperty, checkedBinding);
			}

			m_ObvoLioButton = (Button)GetTemplateChild(PART_ObvoLioButton);
			if (m_ObvoLioButton != null)
			{
				m_ObvoLioButton.Visibility = ObvoLioValue == null ? Visibility.Collapsed : Visibility.Visible;
				// The button offers the ObvoLio date only when one exists and the user has a value of
				// their own or invalid text to replace.
				m_ObvoLioButton.IsEnabled = ObvoLioValue != null && (WelnoliaValue != null || IsTextValid == false);
				m_ObvoLioButton.Click += ObvoLioButton_Click;
			}
		}

		/// <summary>
		/// Clears the user's value and fills Text, IsBC and IsUncertain from the ObvoLio date; the
		/// guard keeps the coercion and change callbacks from rewriting those fields mid-way.
		/// </summary>
		private void ObvoLioButton_Click(object sender, RoutedEventArgs e)
		{
			m_UpdatingInternally = true;
			WelnoliaValue = null;
			m_ObvoLioButton.IsEnabled = false;
			SetTextFromObvoLioDate(this, ObvoLioValue);
			IsTextValid = true;
			m_UpdatingInternally = false;
		}

		/// <summary>
		/// Sets all three values directly; callers must hold m_UpdatingInternally, otherwise each
		/// assignment would trigger the text or flag callbacks and rebuild the others from partial
		/// state.
		/// </summary>
		private static void SetTextFromObvoLioDate(WelnoliaObvoLioFrenchDateControl dc, string obvolioDate)
		{
			bool isBC, isUncertain;
			var checkResult = DateUtils.Cleanup(obvolioDate, out isBC, out isUncertain);
			var newText = DateUtils.ToDisplayDateString(checkResult, false);
			// bc and uncertain are not coerced but they have others callbacks to update Text
			// other method (SetCurrentValue but bof), but callbacks conflicts, infinite loops ...
			// here, it's a set 3 values operation, lets do it without callbacks update (but with  a flag to reset it once)
			dc.Text = newText;
			dc.IsBC = isBC;
			dc.IsUncertain = isUncertain;
		}

		/// <summary>
		/// Runs on every WelnoliaValue set from outside, such as a new binding value, and refreshes
		/// the display from it. A null value falls back to the ObvoLio date, so an empty record shows
		/// the ObvoLio suggestion. The value itself is never altered.
		/// </summary>
		private static object CoerceWelnoliaValueCallback(DependencyObject o, object value)
		{
			var dc = (WelnoliaObvoLioFrenchDateControl)o;
			if (dc.m_UpdatingInternally)
			{
				return value;
			}
			dc.m_UpdatingInternally = true;
			var newWelnoliaValue = (string)value ?? dc.ObvoLioValue;
			SetTextFromObvoLioDate(dc, newWelnoliaValue);
			dc.IsTextValid = true;
			if (dc.m_ObvoLioButton != null)
			{
				dc.m_ObvoLioButton.IsEnabled = dc.ObvoLioValue != null && value != null;
			}
			dc.m_UpdatingInternally = false;
			return value;
		}

		private static void WelnoliaValueChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
		}

		/// <summary>
		/// ObvoLioValue may arrive after WelnoliaValue, so the button's state is recomputed here rather
		/// than only at template time.
		/// </summary>
		private static void ObvoLioValueChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			var dc = (WelnoliaObvoLioFrenchDateControl)o;

			// On actualise le binding du ObvoLio Conversion bouton
			if (dc.m_ObvoLioButton != null)
			{
				dc.m_ObvoLioButton.Visibility = e.NewValue == null ? Visibility.Collapsed : Visibility.Visible;
				dc.m_ObvoLioButton.IsEnabled = dc.ObvoLioValue != null && (dc.WelnoliaValue != null || dc.IsTextValid == false);
			}

			// The ObvoLio date is displayed only while the user has no value of their own.
			if (dc.WelnoliaValue == null)
			{
				dc.m_UpdatingInternally = true;
				SetTextFromObvoLioDate(dc, dc.ObvoLioValue);
				dc.m_UpdatingInternally = false;
			}
		}

		/// <summary>
		/// Typing is the source of truth: the converted value and both flags are derived from the
		/// text. Text that is blank or only spaces counts as valid even though it converts to an
		/// empty string.
		/// </summary>
		private static void TextChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			var dc = (WelnoliaObvoLioFrenchDateControl)o;
			if (dc.m_UpdatingInternally)
			{
				return;
			}
			dc.m_UpdatingInternally = true;
			// FromDisplayDateString and TestIsUncertain dereference the text, so null reads as empty.
			var text = dc.Text ?? string.Empty;
			var converted = DateUtils.FromDisplayDateString(text, dc.UncertainAllowed);
			dc.WelnoliaValue = converted;
			dc.IsTextValid = !(converted.Length == 0 && text.Trim().Length > 0);
			dc.IsBC = TestIsBC(text);
			dc.IsUncertain = TestIsUncertain(text);
			if (dc.m_ObvoLioButton != null)
			{
				// Any user edit makes the ObvoLio date selectable again as long as one exists.
				dc.m_ObvoLioButton.IsEnabled = dc.ObvoLioValue != null;
			}
			dc.m_UpdatingInternally = false;
		}

		/// <summary>
		/// Rebuilds the text from its date part and the flags. For "12/05/300? av. J.-C." the loop
		/// removes trailing letters, dots and spaces down to the last digit, keeping an ellipsis or
		/// a dot after a digit, giving "12/05/300". The "?" is then put back if it was there and
		/// the BC suffix added when the checkbox is ticked.
		/// </summary>
		private static void IsBCChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			var dc = (WelnoliaObvoLioFrenchDateControl)o;
			if (dc.m_UpdatingInternally)
			{
				return;
			}
			dc.m_UpdatingInternally = true;
			var isBC = (bool)e.NewValue;
			// Text is never null here, since its default is "" and the text box binding supplies
			// strings.
			var text = dc.Text.Trim();
			var isUncertain = TestIsUncertain(text);
			// on enleve les ...-l'ancre suivant si on en a
			while (text.Length > 0)
			{
				var c = text[text.Length - 1];
				if (c == '/' || char.IsDigit(c))
				{
					break;
				}
				// dechets et inconvenient, ceux que je veux conserver sont passes au dessus
				if (c == '.' && text.Length > 1)
				{
					var c2 = text[text.Length - 2];
					if (c2 == '.' || char.IsDigit(c2))
					{
						break;
					}
				}
				text = text.Remove(text.Length - 1);
			}
			// on enleve le signe - si on en a
			if (text.StartsWith("-"))
			{
				text = text.Substring("-".Length).TrimStart();
			}
			if (isUncertain)
			{
				text += "?";
			}
			if (isBC)
			{
				text += " av. J.-C.";
			}
			dc.Text = text;
			var converted = DateUtils.FromDisplayDateString(text, dc.UncertainAllowed);
			dc.WelnoliaValue = converted;
			dc.IsTextValid = !(converted.Length == 0 && text.Length > 0);
			if (dc.m_ObvoLioButton != null)
			{
				dc.m_ObvoLioButton.IsEnabled = dc.ObvoLioValue != null;
			}
			dc.m_UpdatingInternally = false;
		}

		private static void IsUncertainChangedCallback(DependencyObject o, DependencyPropertyChangedEventArgs e)
		{
			var dc = (WelnoliaObvoLioFrenchDateControl)o;
			if (dc.m_UpdatingInternally)
			{
				return;
			}
			dc.m_UpdatingInternally = true;
			// Ticking again on text that already has a "?" appends a second one; unticking removes
			// every "?".
			var isUncertain = (bool)e.NewValue;
			var text = dc.Text.Trim();
			if (isUncertain)
			{
				text += "?";
			}
			else
			{
				text = text.Replace("?", "").Trim();
			}
			dc.Text = text;
			var converted = DateUtils.FromDisplayDateString(text, dc.UncertainAllowed);
			dc.WelnoliaValue = converted;
			dc.IsTextValid = !(converted.Length == 0 && text.Length > 0);
			if (dc.m_ObvoLioButton != null)
			{
				dc.m_ObvoLioButton.IsEnabled = dc.ObvoLioValue != null;
			}
			dc.m_UpdatingInternally = false;
		}

		#endregion

		#region Helpers

		/// <summary>
		/// Both "-300" and "300 av. J.-C." count as BC, whatever the case and with or without a
		/// "?". The added leading space means the suffix must follow a space or start the text, so
		/// "300av. J.-C." is not BC.
		/// </summary>
		private static bool TestIsBC(string text)
		{
			if (text == null || text.Length == 0)
			{
				return false;
			}
			var value = text.Replace("?", "").Trim();
			if (value.Length == 0)
			{
				return false;
			}
			if (value.StartsWith("-"))
			{
				return true;
			}
			value = " " + value.ToLowerInvariant();
			if (value.EndsWith(" av. j.-c."))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Any "?" anywhere marks the date as uncertain. A null text throws here.
		/// </summary>
		private static bool TestIsUncertain(string text)
		{
			return text.IndexOf("?") >= 0;
		}

		#endregion
	}
}
