/*
 * Collects label data into a single FlowDocument, two labels per page, and prints it through the
 * dialog service. While the view is loaded, it is offered to view models as the
 * IBoundFlowdocPrinting service. A print job runs BeginPrint, then AddPrint once per label, then
 * EndPrint or CancelPrint. These calls share the processor, the print handle, the document, the
 * label count and the current section.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Xps.Packaging;
using System.Printing;
using System.Windows.Documents;
using System.Windows.Xps;
using System.Xml;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.FlowDoc;
using System;

namespace SynoVex.Welnolia.Refonte.Views.Lot
{
    /// <summary>
    /// Interaction logic for EtiquettePrintDialogView.xaml
    /// </summary>
    public partial class EtiquettePrintDialogView : IBoundFlowdocPrinting
    {
        private Processor m_Processor;
        private object m_Opaque;
        private FlowDocument m_FlowDocument;
        private int m_NbrBlock;
        private Section m_Section;
        public EtiquettePrintDialogView()
        {
            InitializeComponent();
            Loaded += EtiquettePrintDialogView_Loaded;
            Unloaded += EtiquettePrintDialogView_Unloaded;
        }

        private void EtiquettePrintDialogView_Loaded(object sender, RoutedEventArgs e)
        {
            // Registering on Loaded and removing on Unloaded ties the service to the period when
            // this view is loaded.
            ViewModelBase.ServiceProvider.Add(typeof(IBoundFlowdocPrinting), this);
        }

        private void EtiquettePrintDialogView_Unloaded(object sender, RoutedEventArgs e)
        {
            ViewModelBase.ServiceProvider.Remove(typeof(IBoundFlowdocPrinting));
        }

        /// <summary>
        /// Resetting the count to zero means the next label opens a fresh section without a page
        /// break, so a new job does not continue the previous layout.
        /// </summary>
        private void CleanupPrintingMembers()
        {
            m_Opaque = null;
            m_Processor = null;
            m_FlowDocument = null;
            m_NbrBlock = 0;
        }

        public bool BeginPrint(string resource)
        {
            CleanupPrintingMembers();
            // The returned object is kept as an opaque handle for EndPrintFlowDocument, and
            // BeginPrint reports success only when it is non-null.
            m_Opaque = WPFDialogService.Default.BeginPrintFlowDocument();
            XmlNode node = (Resources["FlowDocument.Etiquette"] as System.Windows.Data.XmlDataProvider).Document.SelectSingleNode(@"Data/FlowDocument");
            m_Processor = new Processor(this, new XmlNode[] { node });
            return (m_Opaque != null);
        }
        private void DoAddPrint(object dataContext)
        {
            // A temporary element is attached as a logical child while the label is processed, and
            // the finally block detaches it even if Process throws.
            FrameworkElement target = new FrameworkElement();
            AddLogicalChild(target);
            try
            {
                if (m_FlowDocument == null)
                {
                    m_FlowDocument = new FlowDocument();
                }
                // Trace: count 0 opens a section without a break, count 1 reuses it, and count 2
                // opens a section with BreakPageBefore. Labels 1 and 2 therefore share page one,
                // and labels 3 and 4 share page two.
                if (m_NbrBlock % 2 == 0)// nouvelle page dans FlowDocument toutes les  2 étiquettes à partir de la 2eme
                {
                    m_Section = new Section();
                    m_Section.BreakPageBefore = (m_NbrBlock != 0);
                    m_FlowDocument.Blocks.Add(m_Section);
                }
                m_NbrBlock++;
                FlowDocument pageToAdd = (FlowDocument)m_Processor.Process(target, dataContext);
                Block block = pageToAdd.Blocks.FirstBlock;
                // The 60-unit left margin is applied only to the first block of each generated
                // label.
                block.Margin = new Thickness(60, 0, 0, 0);
                // A WPF block can belong to only one collection, so each block is removed from the
                // generated document before it is added to the section. The loop ends when the
                // generated document is empty.
                while (block != null)
                {
                    pageToAdd.Blocks.Remove(block);
                    m_Section.Blocks.Add(block);
                    block = pageToAdd.Blocks.FirstBlock;
                }
            }
            finally
            {
                RemoveLogicalChild(target);
            }
        }
        public void AddPrint(object dataContext)
        {
            // Invoke is synchronous, so a caller on another thread waits until the label has been
            // added on the UI thread.
            if (Dispatcher.CheckAccess())
            {
                DoAddPrint(dataContext);
                return;
            }
            Dispatcher.Invoke(new Action<object>(DoAddPrint), dataContext);
        }
        public void EndPrint()
        {
            // If AddPrint was never called, the document passed here is still null.
            WPFDialogService.Default.EndPrintFlowDocument(m_Opaque, m_FlowDocument);
            CleanupPrintingMembers();
        }
        public void CancelPrint()
        {
            CleanupPrintingMembers();
        }
    }
}
