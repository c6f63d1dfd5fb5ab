/*
 * Exposes a Selector's SelectionChanged event as an ICommand set through the
 * SelectionChangedCommand attached property. Changing the property detaches any previous
 * CommandBehavior from the selector and attaches a new one. The new behavior's callback subscribes
 * or unsubscribes OnSelectorSelectionChanged. That handler reads the command currently on the
 * sender and runs it with the added and removed items.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static class SelectorBehavior
    {
        public static readonly DependencyProperty SelectionChangedCommandProperty =
            DependencyProperty.RegisterAttached( "SelectionChangedCommand",
                                               typeof( ICommand ),
                                               typeof( SelectorBehavior ),
                                               new FrameworkPropertyMetadata( new PropertyChangedCallback( OnSelectionChanged ) ) );

        public static void SetSelectionChangedCommand( DependencyObject target, ICommand value )
        {
            target.SetValue( SelectorBehavior.SelectionChangedCommandProperty, value );
        }

        private static void OnSelectionChanged( DependencyObject depObj, DependencyPropertyChangedEventArgs e )
        {
            Selector selector = depObj as Selector;

            // Targets that are not Selectors are ignored silently.
            if ( selector == null )
            {
                return;
            }

            // The old behavior is detached before a new one is attached, and setting the property
            // to null only detaches.
            if ( e.OldValue != null )
            {
                CommandBehavior.Detach( selector );
            }

            if ( e.NewValue != null )
            {
                CommandBehavior.Attach( selector,
                            new CommandBehavior<Selector>( selector,
                                                           (ICommand)e.NewValue,
                                                           ( s, attaching ) =>
                                                           {
                                                               // Unsubscribing with a fresh delegate instance
                                                               // works, because delegates compare equal by target
                                                               // and method.
                                                               if ( attaching )
                                                                   s.SelectionChanged += new SelectionChangedEventHandler( OnSelectorSelectionChanged );
                                                               else
                                                                   s.SelectionChanged -= new SelectionChangedEventHandler( OnSelectorSelectionChanged );
                                                           } ) );
            }
        }

        private static void OnSelectorSelectionChanged( object sender, SelectionChangedEventArgs e )
        {
            ICommand command = (ICommand)( (DependencyObject)sender ).GetValue( SelectionChangedCommandProperty );

            if ( command != null )
            {
                // The parameter is a Tuple whose Item1 is AddedItems and Item2 is RemovedItems.
                // The command is read at event time, so it is whatever the property holds at that
                // moment.
                command.Execute( Tuple.Create<IList, IList>( e.AddedItems, e.RemovedItems ) );
            }
        }
    }
}
