using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// TextBox for a number of ValueType: the text is read with NumberStyles and FormatProvider
    /// into Value (NullValue when empty; text that is no number leaves Value as it was), and Value
    /// is shown with Format.
    /// </summary>
    public class NumberTextBox : TextBox
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(object), typeof(NumberTextBox),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((NumberTextBox)d).ShowValue()));

        private bool m_Reading;

        public NumberTextBox()
        {
            NumberStyles = NumberStyles.Number;
            ValueType = typeof(decimal);
        }

        public NumberStyles NumberStyles { get; set; }
        public Type ValueType { get; set; }
        public object NullValue { get; set; }
        public string Format { get; set; }
        public IFormatProvider FormatProvider { get; set; }

        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        /// <summary>
        /// The value the text stands for, or null when it is no number of ValueType.
        /// </summary>
        internal object Read(string text)
        {
            if (string.IsNullOrWhiteSpace(text))
                return NullValue;
            decimal number;
            if (!decimal.TryParse(text, NumberStyles, FormatProvider, out number))
                return null;
            try
            {
                return Convert.ChangeType(number, Nullable.GetUnderlyingType(ValueType) ?? ValueType, FormatProvider);
            }
            catch (OverflowException)
            {
                return null;
            }
        }

        private void ShowValue()
        {
            if (m_Reading)
                return;
            var formattable = Value as IFormattable;
            Text = Value == null || Equals(Value, NullValue) ? string.Empty
                 : formattable != null ? formattable.ToString(Format, FormatProvider) : Value.ToString();
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            var value = Read(Text);
            if (value == null && !string.IsNullOrWhiteSpace(Text))
                return;
            m_Reading = true;
            try
            {
                Value = value;
            }
            finally
            {
                m_Reading = false;
            }
        }
    }
}
