/*
 * Shows a table of contents through the HTML and flow-document transforms of its base. Both
 * transforms are loaded once per type in the static constructor, and every instance reads the XSD
 * schema from the assembly that holds FrenchCulture. One constructor fetches the XML by id through
 * a background process; the other takes the XML directly and loads nothing.
 */
using System.IO;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Xsl;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Welnolia.Refonte.ServiceContracts;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class TableDesMatieresViewModel : HtmlXmlViewModel
    {
        private static readonly XslCompiledTransform m_TableDesMatieresHtmlXsl;
        private static readonly XslCompiledTransform m_TableDesMatieresFlowDocumentXsl;
        private readonly int m_IdTableDesMatieres;

        /// <summary>
        /// A missing resource here makes type initialization fail for every later use of this
        /// class.
        /// </summary>
        static TableDesMatieresViewModel()
        {
            m_TableDesMatieresHtmlXsl = LoadXsltResource("SynoVex.Welnolia.Refonte.ViewModels.Resources.TableDesMatieres.xslt");
            m_TableDesMatieresFlowDocumentXsl = LoadXsltResource("SynoVex.Welnolia.Refonte.ViewModels.Resources.TableDesMatieresFlowDocument.xslt");
        }

        private TableDesMatieresViewModel()
            : base(m_TableDesMatieresHtmlXsl, m_TableDesMatieresFlowDocumentXsl)
        {
            Assembly welnolia = Assembly.GetAssembly(typeof(FrenchCulture));
            string welnoliaName = welnolia.GetName().Name;
            using (Stream schemaStream = welnolia.GetManifestResourceStream(welnoliaName + ".Resources.TableDesMatieres.xsd"))
            {
                XmlSchema = XmlSchema.Read(schemaStream, null);
            }
        }

        public TableDesMatieresViewModel(int idTableDesMatieres, bool inline)
            : this()
        {
            m_IdTableDesMatieres = idTableDesMatieres;

            if (inline)
            {
                // Inline display halves the default zoom of 100 and hides the raw XML.
                Zoom = 50;
                XmlVisible = false;
            }

            Load();
        }

        public TableDesMatieresViewModel(XElement xml)
            : this()
        {
            Xml = xml;
        }

        private XElement GetTableDesMatieres()
        {
            using (var elecService = ServiceFactory.CreateService<IEnregistrementService>())
            {
                var tdm = elecService.Proxy.GetTableDesMatièresXml(m_IdTableDesMatieres);
                // A missing table gives null Xml, so both rendered texts read as null.
                return tdm == null ? null : tdm.Xml;
            }
        }

        private void Load()
        {
            // Runs the fetch through the background process, which hands the result to SetSource.
            m_BackgroundProcess.Run(GetTableDesMatieres, SetSource);
        }
    }
}
