/*
 * Wraps the NumberEdit editor with an "is determined" switch so that a bound Value holds either a
 * number or null. Change callbacks forward NumberStyles, ValueType, NullValue, Format and
 * FormatProvider to NumberEdit, but only once the control is initialized. Value and IsDetermined
 * drive each other. A null Value clears IsDetermined, and a non-null Value sets it and is pushed
 * into NumberEdit. Toggling IsDetermined writes null or the locally set NullValue into Value.
 * DefinedValue feeds Value only while the control is determined, under a flag that keeps the Value
 * callback from running.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Logique d'interaction pour OptionalNumberTextBox.xaml
    /// </summary>
    public partial class OptionalNumberTextBox : UserControl
    {
        public static readonly DependencyProperty NumberStylesProperty =
            DependencyProperty.Register( "NumberStyles", typeof( NumberStyles ), typeof( OptionalNumberTextBox ),
                new UIPropertyMetadata( NumberStylesPropertyChangeCallback ) );

        public static readonly DependencyProperty NullValueProperty =
            DependencyProperty.Register( "NullValue", typeof( object ), typeof( OptionalNumberTextBox ),
                new UIPropertyMetadata( NullValuePropertyChangeCallback ) );

        public static readonly DependencyProperty FormatProviderProperty =
            DependencyProperty.Register( "FormatProvider", typeof( IFormatProvider ), typeof( OptionalNumberTextBox ),
                new UIPropertyMetadata( FormatProviderPropertyChangeCallback ) );

        public static readonly DependencyProperty FormatProperty =
            DependencyProperty.Register( "Format", typeof( string ), typeof( OptionalNumberTextBox ),
                new UIPropertyMetadata( FormatPropertyChangeCallback ) );

        public static readonly DependencyProperty ValueTypeProperty =
            DependencyProperty.Register( "ValueType", typeof( Type ), typeof( OptionalNumberTextBox ),
                new UIPropertyMetadata( ValueTypePropertyChangeCallback ) );

        /// <summary>
        /// Value binds two-way by default, so writes made here through IsDetermined and
        /// DefinedValue reach the bound source even when the binding does not say Mode=TwoWay.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register( "Value", typeof( object ), typeof( OptionalNumberTextBox ),
                new FrameworkPropertyMetadata( ValuePropertyChangeCallback ) { BindsTwoWayByDefault = true } );

        /// <summary>
        /// NullText has no change callback, and nothing in this class reads it.
        /// </summary>
        public static readonly DependencyProperty NullTextProperty =
            DependencyProperty.Register( "NullText", typeof( string ), typeof( OptionalNumberTextBox ),
                new UIPropertyMetadata() );

        public static readonly DependencyProperty IsDeterminedProperty =
            DependencyProperty.Register( "IsDetermined", typeof( bool ), typeof( OptionalNumberTextBox ),
                new UIPropertyMetadata( IsDeterminedPropertyChangeCallback ) );

        public static readonly DependencyProperty DefinedValueProperty =
            DependencyProperty.Register( "DefinedValue", typeof( object ), typeof( OptionalNumberTextBox ),
                new UIPropertyMetadata( DefinedValuePropertyChangeCallback ) );

        /// <summary>
        /// True only while DefinedValuePropertyChangeCallback is writing Value.
        /// ValuePropertyChangeCallback tests it and skips its own work during that write.
        /// </summary>
        private bool m_DefinedValueChanging;

        public OptionalNumberTextBox()
        {
            this.InitializeComponent();
        }

        public object DefinedValue
        {
            get { return this.GetValue( DefinedValueProperty ); }
            set { this.SetValue( DefinedValueProperty, value ); }
        }

        public NumberStyles NumberStyles
        {
            get { return (NumberStyles)this.GetValue( NumberStylesProperty ); }
            set { this.SetValue( NumberStylesProperty, value ); }
        }

        public object NullValue
        {
            get { return this.GetValue( NullValueProperty ); }
            set { this.SetValue( NullValueProperty, value ); }
        }

        public IFormatProvider FormatProvider
        {
            get { return (IFormatProvider)this.GetValue( FormatProviderProperty ); }
            set { this.SetValue( FormatProviderProperty, value ); }
        }

        public string Format
        {
            get { return (string)this.GetValue( FormatProperty ); }
            set { this.SetValue( FormatProperty, value ); }
        }

        public Type ValueType
        {
            get { return (Type)this.GetValue( ValueTypeProperty ); }
            set { this.SetValue( ValueTypeProperty, value ); }
        }

        public object Value
        {
            get { return this.GetValue( ValueProperty ); }
            set { this.SetValue( ValueProperty, value ); }
        }

        public string NullText
        {
            get { return (string)this.GetValue( NullTextProperty ); }
            set { this.SetValue( NullTextProperty, value ); }
        }

        public Boolean IsDetermined
        {
            get { return (bool)this.GetValue( IsDeterminedProperty ); }
            set { this.SetValue( IsDeterminedProperty, value ); }
        }

        /// <summary>
        /// Each forwarding callback copies the new value to the NumberEdit property of the same
        /// name. A change raised while IsInitialized is false is dropped, and this class does not
        /// replay it later.
        /// </summary>
        private static void NumberStylesPropertyChangeCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            OptionalNumberTextBox tb = (OptionalNumberTextBox)d;
            if ( tb.IsInitialized )
            {
                tb.NumberEdit.NumberStyles = (NumberStyles)e.NewValue;
            }
        }

        private static void ValueTypePropertyChangeCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            OptionalNumberTextBox tb = (OptionalNumberTextBox)d;
            if ( tb.IsInitialized )
            {
                tb.NumberEdit.ValueType = (Type)e.NewValue;
            }
        }

        private static void NullValuePropertyChangeCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            OptionalNumberTextBox tb = (OptionalNumberTextBox)d;
            if ( tb.IsInitialized )
            {
                tb.NumberEdit.NullValue = e.NewValue;
            }
        }

        private static void FormatPropertyChangeCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            OptionalNumberTextBox tb = (OptionalNumberTextBox)d;
            if ( tb.IsInitialized )
            {
                tb.NumberEdit.Format = (string)e.NewValue;
            }
        }

        private static void FormatProviderPropertyChangeCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            OptionalNumberTextBox tb = (OptionalNumberTextBox)d;
            if ( tb.IsInitialized )
            {
                tb.NumberEdit.FormatProvider = (IFormatProvider)e.NewValue;
            }
        }

        private static void IsDeterminedPropertyChangeCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            OptionalNumberTextBox tb = (OptionalNumberTextBox)d;
            if ( tb.IsInitialized )
            {
                // Becoming determined starts Value from NullValue, so the editor has a starting
                // number.
                if ( (bool)e.NewValue )
                {
                    // ReadLocalValue returns UnsetValue when NullValue comes only from its default
                    // or a style. In that case Value keeps whatever it already held.
                    if ( tb.ReadLocalValue( NullValueProperty ) != DependencyProperty.UnsetValue )
                    {
                        tb.Value = tb.NullValue;
                    }
                }
                else
                {
                    // Clearing IsDetermined always nulls Value. The Value callback then sets
                    // IsDetermined to false, which it already is, so no further change callback
                    // runs.
                    tb.Value = null;
                }
            }
        }

        private static void ValuePropertyChangeCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            OptionalNumberTextBox tb = (OptionalNumberTextBox)d;
            // Skipped while DefinedValue is writing Value. Such a write therefore neither touches
            // IsDetermined nor pushes anything into NumberEdit.
            if ( tb.IsInitialized && !tb.m_DefinedValueChanging )
            {
                if ( e.NewValue == null )
                {
                    // Null means "no number". IsDetermined is cleared without touching NumberEdit,
                    // so the editor keeps its last number.
                    tb.IsDetermined = false;
                }
                else
                {
                    // When IsDetermined changes from false to true, setting it first can run
                    // IsDeterminedPropertyChangeCallback, which may write NullValue into Value
                    // before e.NewValue is pushed into NumberEdit on the next line.
                    tb.IsDetermined = true;
                    tb.NumberEdit.Value = e.NewValue;
                }
            }
        }

        private static void DefinedValuePropertyChangeCallback( DependencyObject d, DependencyPropertyChangedEventArgs e )
        {
            OptionalNumberTextBox tb = (OptionalNumberTextBox)d;
            if ( tb.IsInitialized )
            {
                // DefinedValue reaches Value only while IsDetermined is true. Otherwise the change
                // is ignored, and this class does not keep it for later.
                if ( tb.IsDetermined )
                {
                    // The flag is raised around the write. The finally block lowers it even if a
                    // callback throws, so later Value changes are not skipped.
                    tb.m_DefinedValueChanging = true;
                    try
                    {
                        tb.Value = e.NewValue;
                    }
                    finally
                    {
                        tb.m_DefinedValueChanging = false;
                    }
                }
            }
        }

        /// <summary>
        /// Moves keyboard focus into NumberEdit as soon as the box is checked, so the number can be
        /// typed right away.
        /// </summary>
        private void CheckBox_Checked( object sender, RoutedEventArgs e )
        {
            this.NumberEdit.Focus();
        }
    }
}
