/*
 * Builds one printable FlowDocument from several data contexts and hands it to the dialog service.
 * While loaded, the window registers itself in ViewModelBase.ServiceProvider as
 * IBoundFlowdocPrinting and removes itself on unload. A print run must go BeginPrint, then
 * AddPrint once per item, then EndPrint or CancelPrint. BeginPrint gets a token from
 * WPFDialogService and builds a Processor from the XML template. Each AddPrint renders one context
 * into a FlowDocument and appends its blocks to the combined document. EndPrint passes the token
 * and combined document to the service, then clears all three fields.
 */
using System.Windows;
using System.Windows.Data;
using System.Windows.Documents;
using System.Xml;
using SynoVex.Welnolia.Refonte.MVVM.Shared.ServiceInterfaces;
using SynoVex.Welnolia.Refonte.UIControls;
using SynoVex.Utility.ViewModels;
using SynoVex.Utility.ViewModels.FlowDoc;

namespace SynoVex.Welnolia.Refonte.Views.Enregistrement
{
    public partial class ListPrintDialogView : Window, IBoundFlowdocPrinting
    {
        public ListPrintDialogView()
        {
            InitializeComponent();

            Loaded += OnLoaded;
            Unloaded += OnUnloaded;
        }

        /// <summary>
        /// Per-run state shared by BeginPrint, AddPrint and EndPrint; AddPrint before BeginPrint
        /// finds m_Processor null.
        /// </summary>
        private Processor m_Processor;
        private object m_Opaque;
        private FlowDocument m_FlowDocument;

        void OnUnloaded(object sender, RoutedEventArgs e)
        {
            ViewModelBase.ServiceProvider.Remove(typeof(IBoundFlowdocPrinting));
        }

        void OnLoaded(object sender, RoutedEventArgs e)
        {
            ViewModelBase.ServiceProvider.Add(typeof(IBoundFlowdocPrinting), this);
        }

        void CleanupPrintingMembers()
        {
            m_Opaque = null;
            m_Processor = null;
            m_FlowDocument = null;
        }

        public bool BeginPrint(string resource)
        {
            CleanupPrintingMembers();

            m_Opaque = WPFDialogService.Default.BeginPrintFlowDocument();

            var dataProvider = (XmlDataProvider)Resources["FlowDocument.SyntheseEnregistrement"]; // note the hardcode
            XmlNode node = dataProvider.Document.SelectSingleNode("Data/FlowDocument"); // will process a FlowDocument
            m_Processor = new Processor(this, new[] { node });

            // The processor is built either way; the result only reports whether the service
            // returned a token.
            return m_Opaque != null;
        }

        void DoAddPrint(object dataContext)
        {
            var context = new FrameworkElement();
            // A temporary element in this window's logical tree is the processing context; finally
            // detaches it even if processing throws.
            AddLogicalChild(context);

            try
            {
                View.SetResources(this, true);

                var doc = (FlowDocument)m_Processor.Process(context, dataContext);

                // The first rendered document becomes the combined one, so its blocks get no page
                // break.
                if (m_FlowDocument == null)
                {
                    m_FlowDocument = doc;
                }
                else
                {
                    // We iterate over all the blocks of the source doc and transfer them to the
                    // global doc.
                    // We also add a break page for the first block of each source doc (the one we print in this queue) to
                    // force a page break.
                    bool first = true; // flag to apply the page break
                    Block block;
                    // Each block is removed before adding, because a WPF block can belong to only
                    // one document at a time.
                    while ((block = doc.Blocks.FirstBlock) != null)
                    {
                        doc.Blocks.Remove(block);

                        if (first)
                        {
                            first = false;
                            block.BreakPageBefore = true;
                        }

                        m_FlowDocument.Blocks.Add(block);
                    }
                }
            }
            finally
            {
                RemoveLogicalChild(context);
                View.SetResources(this, false);
            }
        }

        public void AddPrint(object dataContext)
        {
            // The processor and documents belong to the window's thread; calls from other threads
            // are run there synchronously through Dispatcher.Invoke.
            if (Dispatcher.CheckAccess())
            {
                DoAddPrint(dataContext);
            }
            else
            {
                Dispatcher.Invoke(new System.Action<object>(DoAddPrint), dataContext);
            }
        }

        public void EndPrint()
        {
            WPFDialogService.Default.EndPrintFlowDocument(m_Opaque, m_FlowDocument);
            CleanupPrintingMembers();
        }

        public void CancelPrint()
        {
            CleanupPrintingMembers();
        }
    }
}
