/*
 * Lets a RichTextBox document be set or bound through the attached DocumentXaml property. Each
 * change converts the value with XmlToFlowDocumentConverter and installs the resulting
 * FlowDocument. An empty FlowDocument is used when the converter returns null. The target must be
 * a RichTextBox, or the cast throws. Nothing in this class copies edits back into DocumentXaml.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SynoVex.Welnolia.Refonte.UIControls
{
    public static class RichTextBoxHelper
    {
        public static readonly DependencyProperty DocumentXamlProperty =
            DependencyProperty.RegisterAttached( "DocumentXaml", typeof( object ), typeof( RichTextBoxHelper ),
                new FrameworkPropertyMetadata( null, FrameworkPropertyMetadataOptions.AffectsRender,
                    OnDocumentXamlPropertyChanged ) );

        public static object GetDocumentXaml( DependencyObject obj )
        {
            return obj.GetValue( DocumentXamlProperty );
        }

        public static void SetDocumentXaml( DependencyObject obj, Object value )
        {
            obj.SetValue( DocumentXamlProperty, value );
        }

        private static void OnDocumentXamlPropertyChanged( DependencyObject obj, DependencyPropertyChangedEventArgs e )
        {
            RichTextBox richTextBox = (RichTextBox)obj;

            richTextBox.Document = (System.Windows.Documents.FlowDocument)SynoVex.Utility.ViewModels.FlowDoc.XmlToFlowDocumentConverter.Instance.Convert( RichTextBoxHelper.GetDocumentXaml( richTextBox ), typeof( System.Windows.Documents.FlowDocument ), null, null )
                ?? new System.Windows.Documents.FlowDocument();
        }
    }
}
