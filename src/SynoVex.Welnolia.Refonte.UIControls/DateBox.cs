/*
 * Extends the date picker with a watermark string and an inclusive MinDate–MaxDate range. Changes
 * to either bound go through static callbacks to instance handlers, which rebuild BlackoutDates
 * from both bounds and drop a selection outside them. After the template is applied, the inner
 * text box is kept. Focusing it selects all its text, and a click on an unfocused box only gives
 * it focus. On each render, the Watermark value is copied into that text box's non-public
 * Watermark property by reflection.
 */
#region include

using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Reflection;

#endregion

namespace SynoVex.Welnolia.Refonte.UIControls
{
	public sealed class DateBox : DatePicker
	{
		#region Watermark

		#region Private Fields

		/// <summary>
		/// Looked up once per type. It is null if the property is not found, and then OnRender
		/// skips the watermark.
		/// </summary>
		private static readonly PropertyInfo m_WatermarkPropertyInfo = typeof (DatePickerTextBox).GetProperty(
			"Watermark", BindingFlags.Instance | BindingFlags.NonPublic);

		#endregion

		#region Watermark DependencyProperty registration

		public static readonly DependencyProperty WatermarkProperty =
			DependencyProperty.Register(
				"Watermark",
				typeof (string),
				typeof (DateBox),
				new PropertyMetadata(string.Empty));

		#endregion

		#region Watermark property

		public string Watermark
		{
			get { return GetValue(WatermarkProperty) as string; }
			set { SetValue(WatermarkProperty, value); }
		}

		#endregion

		#endregion


		#region MinDate
		public static readonly DependencyProperty MinDateProperty = DependencyProperty.Register("MinDate", typeof(DateTime?), typeof(DateBox), new UIPropertyMetadata(OnMinDatePropertyChanged));

		public DateTime? MinDate
		{
			get { return (DateTime?)GetValue(MinDateProperty); }
			set { SetValue(MinDateProperty, value); }
		}
		#endregion

		#region MaxDate
		public static readonly DependencyProperty MaxDateProperty = DependencyProperty.Register("MaxDate", typeof(DateTime?), typeof(DateBox), new UIPropertyMetadata(OnMaxDatePropertyChanged));

		public DateTime? MaxDate
		{
			get { return (DateTime?)GetValue(MaxDateProperty); }
			set { SetValue(MaxDateProperty, value); }
		}
		#endregion

		private void SetBlackoutDateRange(DateTime? minDate, DateTime? maxDate)
		{
			// Both ranges are rebuilt from scratch, so clearing first keeps old ranges from piling
			// up. The selection is dropped before the ranges are added, so no blackout covers it.
			// Comparisons use .Date, so the time of day is ignored: with MinDate at day D, a
			// selection on D at any hour stays, and everything up to D minus one day is blacked
			// out.
			BlackoutDates.Clear();
			if (SelectedDate.HasValue
				&& ((minDate.HasValue && SelectedDate.Value.Date < minDate.Value.Date)
					|| (maxDate.HasValue && SelectedDate.Value.Date > maxDate.Value.Date)))
				SelectedDate = null;
			if (minDate.HasValue)
				BlackoutDates.Add(new CalendarDateRange(DateTime.MinValue, minDate.Value.AddDays(-1)));
			if (maxDate.HasValue)
				BlackoutDates.Add(new CalendarDateRange(maxDate.Value.AddDays(1), DateTime.MaxValue));
		}

		private void OnMinDatePropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			// Null when the bound is cleared. The other bound is read back so that both ranges are
			// rebuilt together.
			DateTime? minDate = e.NewValue as DateTime?;
			SetBlackoutDateRange(minDate, MaxDate);
		}

		private void OnMaxDatePropertyChanged(DependencyPropertyChangedEventArgs e)
		{
			DateTime? maxDate = e.NewValue as DateTime?;
			SetBlackoutDateRange(MinDate, maxDate);
		}

		private static void OnMinDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DateBox)d).OnMinDatePropertyChanged(e);
		}

		private static void OnMaxDatePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			((DateBox)d).OnMaxDatePropertyChanged(e);
		}

		#region Event Handler

		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();

			this.m_DatePickerTextBox = GetTemplateChild("PART_TextBox") as DatePickerTextBox;
			if (m_DatePickerTextBox != null)
			{
				this.m_DatePickerTextBox.GotFocus += new RoutedEventHandler(TextBox_GotFocus);
				this.m_DatePickerTextBox.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(TextBox_PreviewMouseLeftButtonDown);
			}
		}

		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);

			if (this.m_DatePickerTextBox != null && m_WatermarkPropertyInfo != null) 
			{
				m_WatermarkPropertyInfo.SetValue(this.m_DatePickerTextBox, this.Watermark, null); 
			}
		}

		private void TextBox_GotFocus(object sender, RoutedEventArgs e)
		{
			// Deferred so the selection runs after the current focus handling finishes, not inside
			// it.
			this.Dispatcher.BeginInvoke(new Action(this.m_DatePickerTextBox.SelectAll));
		}

		private void TextBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
		{
			if (!this.m_DatePickerTextBox.IsKeyboardFocusWithin) 
			{
				// Handling the press keeps it from placing the caret, so the select-all from
				// GotFocus stays in place.
				e.Handled = true; 
				this.m_DatePickerTextBox.Focus();
			}
		}

		#endregion
		
		#region Default Event handler and Default Constructor

		public DateBox()
		{
		}

		#endregion

		DatePickerTextBox m_DatePickerTextBox;
	}
}
