/*
 * Describes one column or row of a generated flow-document table: the header value, the templates,
 * a container style and a display binding. PresentHeader and PresentCell turn these settings into
 * TableCell content. Table builders such as HeaderedItems call PresentHeader once per descriptor
 * for the header row, and PresentCell once per descriptor for each data item. Each change to a
 * dependency property, or to DisplayMemberBinding, raises PropertyChanged with that property's
 * name, so INotifyPropertyChanged listeners learn of header or template changes.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Data;

namespace SynoVex.Welnolia.Refonte.UIControls.FlowDocuments
{
    /// <summary>
    /// Contient les informations pour afficher les lignes et les colonnes d'un tableau des valeurs labellisées
    /// </summary>

    public class BindableRCDescriptor : FrameworkContentElement, INotifyPropertyChanged
    {
        #region CellTemplate Property

        /// <summary>
        /// Each property's change callback forwards its registered name to OnPropertyChanged, so
        /// the name registered here is the exact string listeners receive.
        /// </summary>
        public static readonly DependencyProperty CellTemplateProperty =
              DependencyProperty.Register("CellTemplate", typeof(DataTemplate),
                typeof(BindableRCDescriptor), new PropertyMetadata(OnCellTemplateChanged));

        #endregion

        #region CellTemplateSelector Property

        public static readonly DependencyProperty CellTemplateSelectorProperty =
            DependencyProperty.Register("CellTemplateSelector", typeof(DataTemplateSelector),
            typeof(BindableRCDescriptor), new PropertyMetadata(OnCellTemplateSelectorChanged));

        #endregion

        #region Header Property

        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(BindableRCDescriptor),
            new FrameworkPropertyMetadata(OnHeaderChanged));

        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }

        #endregion

        #region HeaderTemplate Property

        public static readonly DependencyProperty HeaderTemplateProperty =
            DependencyProperty.Register("HeaderTemplate", typeof(DataTemplate), typeof(BindableRCDescriptor),
            new FrameworkPropertyMetadata(OnHeaderTemplateChanged));

        public DataTemplate HeaderTemplate
        {
            get { return (DataTemplate)GetValue(HeaderTemplateProperty); }
            set { SetValue(HeaderTemplateProperty, value); }
        }
        #endregion

        #region HeaderTemplateSelector Property

        public static readonly DependencyProperty HeaderTemplateSelectorProperty =
            DependencyProperty.Register("HeaderTemplateSelector", typeof(DataTemplateSelector),
            typeof(BindableRCDescriptor), new FrameworkPropertyMetadata(OnHeaderTemplateSelectorChanged));

        public DataTemplateSelector HeaderTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(HeaderTemplateSelectorProperty); }
            set { SetValue(HeaderTemplateSelectorProperty, value); }
        }
        #endregion

        #region HeaderContainerStyle Property

        public static readonly DependencyProperty HeaderContainerStyleProperty =
            DependencyProperty.Register("HeaderContainerStyle", typeof(Style), typeof(BindableRCDescriptor),
            new FrameworkPropertyMetadata(OnHeaderContainerStyleChanged));

        public Style HeaderContainerStyle
        {
            get { return (Style)GetValue(HeaderContainerStyleProperty); }
            set { SetValue(HeaderContainerStyleProperty, value); }
        }
        #endregion

        #region CellTemplate Property

        public DataTemplate CellTemplate
        {
            get { return (DataTemplate)GetValue(CellTemplateProperty); }
            set { SetValue(CellTemplateProperty, value); }
        }
        #endregion

        #region  CellTemplateSelector Property

        public DataTemplateSelector CellTemplateSelector
        {
            get { return (DataTemplateSelector)GetValue(CellTemplateSelectorProperty); }
            set { SetValue(CellTemplateSelectorProperty, value); }
        }

        #endregion

        #region DisplayMemberBinding Property

        /// <summary>
        /// Event name raised for DisplayMemberBinding. Unlike the other properties, it is a plain
        /// CLR property with no registered dependency-property name to reuse, so this string must
        /// match the property name by hand.
        /// </summary>
        private const string m_DisplayMemberBindingName = "DisplayMemberBinding";

        public BindingBase DisplayMemberBinding
        {
            get { return m_DisplayMemberBinding; }
            // Only a different reference raises PropertyChanged, so assigning the same binding
            // object again is silent. The setter only stores the binding and raises the event;
            // runs already built keep the binding they were given.
            set { if (m_DisplayMemberBinding != value) { m_DisplayMemberBinding = value; OnDisplayMemberBindingChanged(); } }
        }

        private BindingBase m_DisplayMemberBinding;

        #endregion

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Every notification path ends here, including the static dependency-property callbacks,
        /// so a subclass overriding this method sees all of them.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, e);
        }

        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }

        private void OnDisplayMemberBindingChanged()
        {
            OnPropertyChanged(m_DisplayMemberBindingName);
        }

        #region Static functions

        /// <summary>
        /// WPF passes the changed instance as d, and it is cast back to reach the instance
        /// notification method.
        /// </summary>
        private static void OnCellTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BindableRCDescriptor descriptor = (BindableRCDescriptor)d;
            descriptor.OnPropertyChanged(CellTemplateProperty.Name);
        }

        private static void OnCellTemplateSelectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BindableRCDescriptor descriptor = (BindableRCDescriptor)d;
            descriptor.OnPropertyChanged(CellTemplateSelectorProperty.Name);
        }

        private static void OnHeaderChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BindableRCDescriptor descriptor = (BindableRCDescriptor)d;
            descriptor.OnPropertyChanged(HeaderProperty.Name);
        }

        private static void OnHeaderTemplateChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BindableRCDescriptor descriptor = (BindableRCDescriptor)d;
            descriptor.OnPropertyChanged(HeaderTemplateProperty.Name);
        }

        private static void OnHeaderTemplateSelectorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BindableRCDescriptor descriptor = (BindableRCDescriptor)d;
            descriptor.OnPropertyChanged(HeaderTemplateSelectorProperty.Name);
        }

        private static void OnHeaderContainerStyleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            BindableRCDescriptor descriptor = (BindableRCDescriptor)d;
            descriptor.OnPropertyChanged(HeaderContainerStyleProperty.Name);
        }
        #endregion

        #region Member functions

        /// <summary>
        /// True when HeaderTemplateSelector, HeaderTemplate or Header is set. A descriptor with
        /// only HeaderContainerStyle does not count, so columns that carry only a style produce no
        /// header row.
        /// </summary>
        internal bool IsHeaderDefined
        {
            get { return (HeaderTemplateSelector != null) || (HeaderTemplate != null) || (Header != null); }
        }

        /// <summary>
        /// Appends exactly one cell to headerRow in every case, including an empty TableCell when
        /// nothing is defined, so header cells stay aligned with the body columns. The precedence
        /// is selector, then template, then the raw Header value, and the style is applied only to
        /// non-empty cells. The shown callers pass the table's own DataContext here, not a row
        /// item.
        /// </summary>
        internal void PresentHeader(TableRow headerRow, object dataContext)
        {
            // Un DataTemplateSelector a priorité sur un Datatemplate
            if(HeaderTemplateSelector != null)
            {
                TableCell cell = new TableCell();
                if (HeaderContainerStyle != null)
                    cell.Style = HeaderContainerStyle;
                // The selector receives the data context, with this descriptor as container. The
                // loaded element's DataContext is then set to that same object, so bindings inside
                // the template see what the selector saw.
                FrameworkContentElement ce = Helpers.LoadDataTemplate(HeaderTemplateSelector.SelectTemplate(dataContext, this));
                ce.DataContext = dataContext;
                cell.Blocks.Add(Helpers.ConvertToBlock(dataContext, ce));
                headerRow.Cells.Add(cell);
            }
            else if(HeaderTemplate != null)
            {
                TableCell cell = new TableCell();
                if (HeaderContainerStyle != null)
                    cell.Style = HeaderContainerStyle;
                FrameworkContentElement ce = Helpers.LoadDataTemplate(HeaderTemplate);
                ce.DataContext = dataContext;
                cell.Blocks.Add(Helpers.ConvertToBlock(dataContext, ce));
                headerRow.Cells.Add(cell);
            }
            else if(Header != null)
            {
                TableCell cell = new TableCell();
                if (HeaderContainerStyle != null)
                    cell.Style = HeaderContainerStyle;
                cell.Blocks.Add(Helpers.ConvertToBlock(dataContext, Header));
                headerRow.Cells.Add(cell);
            }
            else
            {
                headerRow.Cells.Add(new TableCell());
            }
        }

        /// <summary>
        /// Fills a cell supplied by the caller, who owns it and adds it to the row. The precedence
        /// is DisplayMemberBinding, CellTemplateSelector, CellTemplate, then the row object itself.
        /// With none of them set and a null rowdata, the cell is left empty but still sits in the
        /// row.
        /// </summary>
        internal void PresentCell(TableCell cell, object rowdata)
        {
            if(DisplayMemberBinding != null)
            {
                BindableRun run = new BindableRun();
 
                // The row item becomes the run's DataContext, so a binding with only a path
                // resolves per row. For example, a binding with path Name shows item.Name for each
                // item.
                run.DataContext = rowdata;
                // The same BindingBase instance is applied to the run of every row; WPF creates a
                // separate binding expression for each target.
                run.SetBinding(BindableRun.BoundTextProperty, DisplayMemberBinding);
                cell.Blocks.Add(Helpers.ConvertToBlock(rowdata, run));
            }
            else if(CellTemplateSelector != null)
            {
                // The selector is asked for each row item, so rows within one column can use
                // different templates.
                FrameworkContentElement ce = Helpers.LoadDataTemplate(CellTemplateSelector.SelectTemplate(rowdata, this));
                ce.DataContext = rowdata;
                cell.Blocks.Add(Helpers.ConvertToBlock(rowdata, ce));
            }
            else if(CellTemplate != null)
            {
                FrameworkContentElement ce = Helpers.LoadDataTemplate(CellTemplate);
                ce.DataContext = rowdata;
                cell.Blocks.Add(Helpers.ConvertToBlock(rowdata, ce));
            }
            else if(rowdata != null)
            {
                var run = new BindableRun();
                run.DataContext = rowdata;
                // This binding has a Source and no Path, so the row object itself becomes the
                // value pushed into the string-typed BoundText.
                run.SetBinding(BindableRun.BoundTextProperty, new Binding() { Source = rowdata });
                cell.Blocks.Add(Helpers.ConvertToBlock(rowdata, run));
            }
        }
        #endregion
    }
}
