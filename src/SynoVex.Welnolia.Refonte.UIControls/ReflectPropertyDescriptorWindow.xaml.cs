/*
 * Lists the property descriptors in the framework's reflection cache that currently have
 * value-changed handlers attached, with the handler count for each.
 * GetReflectPropertyDescriptorInfo reads non-public fields of System.ComponentModel types through
 * reflection. It builds one row per descriptor with at least one handler, sorts the rows and
 * returns them read-only. The constructor and the Refresh button both replace ReflectProperties
 * with a fresh snapshot. ReflectPropertyDescriptorInfo is the immutable row type and defines the
 * sort order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    /// <summary>
    /// Interaction logic for ReflectPropertyDescriptorWindow.xaml
    /// </summary>
    public partial class ReflectPropertyDescriptorWindow : Window
    {
        public static readonly DependencyProperty ReflectPropertiesProperty =
            DependencyProperty.Register( "ReflectProperties", typeof( ReadOnlyCollection<ReflectPropertyDescriptorInfo> ), typeof( ReflectPropertyDescriptorWindow ),
                new PropertyMetadata( null ) );

        public ReflectPropertyDescriptorWindow()
        {
            this.InitializeComponent();

            // The list is a snapshot taken at construction. It does not update by itself, only
            // when Refresh is clicked.
            this.ReflectProperties = GetReflectPropertyDescriptorInfo();
        }

        public ReadOnlyCollection<ReflectPropertyDescriptorInfo> ReflectProperties
        {
            get { return (ReadOnlyCollection<ReflectPropertyDescriptorInfo>)this.GetValue( ReflectPropertiesProperty ); }
            set { this.SetValue( ReflectPropertiesProperty, value ); }
        }

        private void RefreshButton_Click( object sender, RoutedEventArgs e )
        {
            this.ReflectProperties = GetReflectPropertyDescriptorInfo();
        }

        /// <summary>
        /// Relies on ReflectTypeDescriptionProvider having a static _propertyCache Hashtable whose
        /// values are PropertyDescriptor arrays. It also relies on PropertyDescriptor having a
        /// valueChangedHandlers Hashtable field. These are non-public names of the loaded
        /// framework, not a public API.
        /// </summary>
        private static ReadOnlyCollection<ReflectPropertyDescriptorInfo> GetReflectPropertyDescriptorInfo()
        {
            List<ReflectPropertyDescriptorInfo> pis = new List<ReflectPropertyDescriptorInfo>();

            Type refCacheType = typeof( System.ComponentModel.PropertyDescriptor ).Module.GetType( "System.ComponentModel.ReflectTypeDescriptionProvider" );
            FieldInfo fieldInfoPropertyCache = refCacheType.GetField( "_propertyCache", BindingFlags.Static | BindingFlags.NonPublic );
            Hashtable table = (Hashtable)fieldInfoPropertyCache.GetValue( null );

            if ( table != null )
            {
                // The entries are copied to an array first, so the loop walks a snapshot rather
                // than enumerating the live cache.
                DictionaryEntry[] array = new DictionaryEntry[ table.Count ];
                table.CopyTo( array, 0 );

                FieldInfo fieldEventHandlers = typeof( System.ComponentModel.PropertyDescriptor ).GetField( "valueChangedHandlers", BindingFlags.NonPublic | BindingFlags.Instance );

                foreach ( DictionaryEntry entry in array )
                {
                    System.ComponentModel.PropertyDescriptor[] pdArray = (System.ComponentModel.PropertyDescriptor[])entry.Value;
                    if ( pdArray != null )
                    {
                        foreach ( System.ComponentModel.PropertyDescriptor pd in pdArray )
                        {
                            Hashtable eventHandlersTable = (Hashtable)fieldEventHandlers.GetValue( pd );
                            // Descriptors with no handler table, or an empty one, are left out, so
                            // every row has a count of at least 1.
                            if ( eventHandlersTable != null && eventHandlersTable.Count > 0 )
                            {
                                // The cache key's ToString() serves as the type name, and the
                                // count is the number of entries in that descriptor's handler
                                // table.
                                pis.Add( new ReflectPropertyDescriptorInfo( entry.Key.ToString(), pd.Name, eventHandlersTable.Count ) );
                            }
                        }
                    }
                }
            }

            // Sorting uses CompareTo: type name first, then property name, then handler count.
            pis.Sort();

            return pis.AsReadOnly();
        }

        public sealed class ReflectPropertyDescriptorInfo : IComparable<ReflectPropertyDescriptorInfo>
        {
            private readonly string m_typeName;
            private readonly string m_propertyName;
            private readonly int m_handlerCount;

            public ReflectPropertyDescriptorInfo( string typeName, string propertyName, int handlerCount )
            {
                this.m_typeName = typeName;
                this.m_propertyName = propertyName;
                this.m_handlerCount = handlerCount;
            }

            public string TypeName
            {
                get { return this.m_typeName; }
            }

            public string PropertyName
            {
                get { return this.m_propertyName; }
            }

            public int HandlerCount
            {
                get { return this.m_handlerCount; }
            }

            public string DisplayHandlerCount
            {
                // Blank for exactly one handler. Otherwise a count of 1234, for example, gives "
                // (1,234 handlers)", grouped with the invariant culture whatever the UI culture
                // is.
                get { return this.m_handlerCount != 1 ? string.Format( CultureInfo.InvariantCulture, " ({0:n0} handlers)", this.m_handlerCount ) : string.Empty; }
            }

            public int CompareTo( ReflectPropertyDescriptorInfo other )
            {
                // A null other compares as smaller, so null rows would sort first. The string
                // comparisons below use String.CompareTo, which is culture-sensitive.
                if ( other == null )
                {
                    return 1;
                }

                int result = this.m_typeName.CompareTo( other.m_typeName );
                if ( result == 0 )
                {
                    result = this.m_propertyName.CompareTo( other.m_propertyName );
                }
                if ( result == 0 )
                {
                    result = this.m_handlerCount.CompareTo( other.m_handlerCount );
                }

                return result;
            }
        }
    }
}
