/*
 * Shows an argumentaire as XML that is rendered through two stylesheets, one to HTML and one to a
 * flow document. The static constructor loads both stylesheets once, and every instance then
 * shares them. Both public constructors first chain to the private one, which reads the input
 * schema. An instance either receives its XML directly or fetches it by id in the background, with
 * GetArgumentaire as the work and SetSource as the continuation.
 */
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Xsl;

using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared;
using SynoVex.Utility.WCF;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
	public class ArgumentaireViewModel : HtmlXmlViewModel
	{
		#region CONSTRUCTION
		static ArgumentaireViewModel()
		{
			m_ArgumentaireHtmlXsl = LoadXsltResource("SynoVex.Welnolia.Refonte.ViewModels.Resources.Argumentaire.xslt");
			m_ArgumentaireFlowDocumentXsl = LoadXsltResource("SynoVex.Welnolia.Refonte.ViewModels.Resources.ArgumentaireFlowDocument.xslt");
		}

		private ArgumentaireViewModel()
			: base(m_ArgumentaireHtmlXsl, m_ArgumentaireFlowDocumentXsl)
		{
			var currentAssembly = Assembly.GetAssembly(typeof(FrenchCulture));
			var namespaceName = currentAssembly.GetName().Name;
			// The resource name is the assembly's simple name plus a fixed suffix. For example, an
			// assembly named A gives A.Resources.QuatriemeDeCouvertureIn.xsd.
			using (var xsdStream = currentAssembly.GetManifestResourceStream(namespaceName + ".Resources.QuatriemeDeCouvertureIn.xsd"))
			{
				XmlSchema = XmlSchema.Read(xsdStream, null);
			}
		}

		public ArgumentaireViewModel(int idArgumentaire, bool inline)
			: this()
		{
			m_IdArgumentaire = idArgumentaire;
			// Inline display halves the zoom and hides the XML before Load starts.
			if (inline)
			{
				Zoom = 50;
				XmlVisible = false;
			}
			Load();
		}

		public ArgumentaireViewModel(XElement xml)
			: this()
		{
			Xml = xml;
		}
		#endregion
		#region RESULTAT
		private XElement GetArgumentaire()
		{
			XmlData xmlData;
			using (var ser = ServiceFactory.CreateService<IEnregistrementService>())
			{
				xmlData = ser.Proxy.GetArgumentaireXml(m_IdArgumentaire);
			}
			// A missing service result yields a null source rather than an exception.
			return xmlData == null ? null : xmlData.Xml;
		}
		#endregion
		#region ACTION
		#endregion
		private void Load()
		{
			m_BackgroundProcess.Run(GetArgumentaire, SetSource);
		}

        static readonly XslCompiledTransform m_ArgumentaireHtmlXsl;
        static readonly XslCompiledTransform m_ArgumentaireFlowDocumentXsl;
		private readonly int m_IdArgumentaire;
	}
}
