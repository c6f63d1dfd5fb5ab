using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.ComponentModel.Design;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Contient le rendu d'une ContentControl, exprimé dans le conteneur du RCDescriptor
    /// </summary>

    public class HeaderedContent : TableRowGroup
    {
        #region HeaderProperty

        // Attention, la propriété doit absolument être dans l'Header, sinon les autres ne s'enregistrent pas
        // correctement. C'est un problème de design sérieux, sous-jacent à WPF il me semble...
        private static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(BindableRCDescriptor), typeof(HeaderedContent),
            new PropertyMetadata(OnHeaderPropertyChanged));

        #endregion

        #region ContentProperty

        // Attention, la propriété doit absolument être dans l'Header, sinon les autres ne s'enregistrent pas
        // correctement. C'est un problème de design sérieux, sous-jacent à WPF il me semble...
        private static readonly DependencyProperty ContentProperty =
            DependencyProperty.Register("Content", typeof(object), typeof(HeaderedContent),
            new PropertyMetadata(OnContentPropertyChange));


        public object Content
        {
            get { return GetValue(ContentProperty); }
            set { SetValue(ContentProperty, value); }
        }
        #endregion

        public HeaderedContent()
        {
            Helpers.FixupDataContext(this);
        }

        public BindableRCDescriptor Header
        {
            get { return (BindableRCDescriptor)GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }


        /// <summary>
        /// This rebuilds from scratch on every change and produces at most one header row and one
        /// content row. Null content, empty-string content or a null header leaves the group empty.
        /// </summary>
        private void GenerateRows(BindableRCDescriptor header, object content)
        {
            Rows.Clear();
 
            // An empty string counts as no content, so no header row is drawn for it either.
            if ((content == null) || (content is string && (string)content == string.Empty))
                return;

            if (header != null)
            {
                TableRow headerRow = new TableRow();
                // The header gets the group's DataContext, while the cell below gets the content
                // itself.
                header.PresentHeader(headerRow, DataContext);
                Rows.Add(headerRow);

                TableRow row = new TableRow();
                TableCell cell = new TableCell();
                header.PresentCell(cell, content);
                row.Cells.Add(cell);
                Rows.Add(row);
            }
        }

        /// <summary>
        /// The changed property's value comes from the callback, and the other property is read at
        /// its current value. Only replacing Header or Content rebuilds; changing a setting inside
        /// the descriptor, or the DataContext, does not.
        /// </summary>
        private void OnContentPropertyChange(object newValue)
        {
            GenerateRows(Header, newValue);
        }


        private void OnHeaderPropertyChanged(object newValue)
        {
            GenerateRows((BindableRCDescriptor)newValue, Content);
        }

        private static void OnContentPropertyChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HeaderedContent target = (HeaderedContent)d;
            object newValue = e.NewValue;
            target.OnContentPropertyChange(newValue);
        }

        private static void OnHeaderPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            HeaderedContent target = (HeaderedContent)d;
            object newValue = e.NewValue;
            target.OnHeaderPropertyChanged(newValue);
        }
    }
}
