/*
 * Holds an XML element and renders it through two compiled XSLT transforms, one to HTML and one to
 * a flow document. Each output is computed on first read and cached until Xml is replaced.
 * Replacing Xml clears both caches and raises change notifications, so bound views re-read the
 * getters, which rerun the transforms. Only the flow-document path first normalizes list markup
 * with ReorganizeTags. Subclasses supply the transforms, for example through LoadXsltResource, and
 * pass loaded XML to SetSource. The schema and validation results are plain notifying properties,
 * and edit rights are read from the caller's role at construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using System.Xml.Xsl;
using SynoVex.Welnolia.Refonte.ClientLayer.Services;
using SynoVex.Welnolia.Refonte.DataContracts;
using SynoVex.Welnolia.Refonte.ServiceContracts;
using SynoVex.Welnolia.Refonte.Shared.Security;
using SynoVex.Utility.ViewModels;

namespace SynoVex.Welnolia.Refonte.ViewModels.Blob
{
    public class HtmlXmlViewModel : ViewModelBase
    {
        private readonly XslCompiledTransform m_HtmlTransform;
        private readonly XslCompiledTransform m_FlowDocumentTransform;
        protected readonly BackgroundProcessViewModel m_BackgroundProcess;

        private string m_HtmlText;
        private string m_FlowDocumentText;
        /// <summary>
        /// Zoom starts at 100 and XmlVisible at true; a subclass can change both for inline
        /// display.
        /// </summary>
        private double m_Zoom = 100;
        private bool m_XmlVisible = true;
        private bool m_IsReadOnly;
        private XElement m_Xml;
        private XmlSchema m_XmlSchema;
        private bool m_IsXml;
        private bool m_IsValid;
        private bool m_IsValidated;
        private List<Tuple<int, int, int, string>> m_ErrorList;

        protected HtmlXmlViewModel(XslCompiledTransform htmlTransform, XslCompiledTransform flowDocumentTransform)
        {
            this.m_HtmlTransform = htmlTransform;
            this.m_FlowDocumentTransform = flowDocumentTransform;
            this.m_BackgroundProcess = new BackgroundProcessViewModel();

            // Editing is allowed only when the current client principal is in the write role named
            // here, and the flag is set once, at construction.
            IsReadOnly = !CustomPrincipal.ClientIsInRole("ElementsDeCouverture.Ecriture");
        }

        public double Zoom
        {
            get { return m_Zoom; }
            set
            {
                if (value != m_Zoom)
                {
                    m_Zoom = value;
                    OnPropertyChanged("Zoom");
                }
            }
        }

        public bool XmlVisible
        {
            get { return m_XmlVisible; }
            set
            {
                if (value != m_XmlVisible)
                {
                    m_XmlVisible = value;
                    OnPropertyChanged("XmlVisible");
                }
            }
        }

        /// <summary>
        /// Loads an XSLT embedded in this assembly under its full manifest name. A wrong name gives
        /// a null stream, and XmlReader.Create then throws ArgumentNullException.
        /// </summary>
        protected static XslCompiledTransform LoadXsltResource(string name)
        {
            XslCompiledTransform htmlTransform = new XslCompiledTransform();
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(name))
            {
                using (XmlReader htmlReader = XmlReader.Create(stream))
                {
                    htmlTransform.Load(htmlReader);
                }
            }
            return htmlTransform;
        }

        /// <summary>
        /// Normalizes list markup before the flow-document transform, in two passes whose order
        /// matters: the second pass must see the ul elements the first one creates. Only lowercase
        /// li, ul and ol match the XPath, while parent names are compared case-insensitively.
        /// </summary>
        private string ReorganizeTags(string source)
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(source);

            foreach (XmlElement liNode in doc.DocumentElement.SelectNodes("//li"))
            {
                string parentName = liNode.ParentNode.Name.ToLower();
                // Wraps a stray li in a new ul in its place: <p><li>a</li></p> becomes
                // <p><ul><li>a</li></ul></p>.
                if (parentName != "ul" && parentName != "ol")
                {
                    XmlElement ulNode = doc.CreateElement("ul");
                    liNode.ParentNode.ReplaceChild(ulNode, liNode);
                    ulNode.AppendChild(liNode);
                }
            }

            foreach (XmlElement ulNode in doc.DocumentElement.SelectNodes("//ul | //ol"))
            {
                XmlNode parent = ulNode.ParentNode;
                // Lifts a list out of a p to just after it and removes the p if it is left empty,
                // so the example above ends as <ul><li>a</li></ul>.
                if (parent.Name.ToLower() == "p")
                {
                    XmlNode ancestor = parent.ParentNode;
                    ancestor.InsertAfter(ulNode, parent);
                    if (parent.ChildNodes.Count == 0)
                    {
                        ancestor.RemoveChild(parent);
                    }
                }
            }

            return doc.OuterXml;
        }

        /// <summary>
        /// Serializes the current Xml, optionally normalizes it, and runs the transform without
        /// arguments into a string. With no Xml it returns null; the getters then store null and
        /// try again on each read.
        /// </summary>
        private string ExecuteTransform(XslCompiledTransform transform, bool reorganizeTags)
        {
            if (Xml == null)
            { return null; }

            using (StringWriter output = new StringWriter())
            {
                string tableDeMatieres = Xml.ToString(SaveOptions.None);

                if (reorganizeTags)
                {
                    tableDeMatieres = ReorganizeTags(tableDeMatieres);
                }

                using (StringReader sr = new StringReader(tableDeMatieres))
                {
                    using (XmlReader inputReader = XmlReader.Create(sr))
                    {
                        transform.Transform(inputReader, null, output);
                    }
                }

                return output.ToString();
            }
        }

        protected void SetSource(XElement source)
        {
            Xml = source;
        }

        public bool IsReadOnly
        {
            get { return m_IsReadOnly; }
            set
            {
                if (value != m_IsReadOnly)
                {
                    m_IsReadOnly = value;
                    OnPropertyChanged("IsReadOnly");
                }
            }
        }

        /// <summary>
        /// Changing the element drops both cached outputs and notifies HtmlText and
        /// FlowDocumentText, so bound views pull fresh transforms. The check is by reference, so
        /// editing the current element in place and assigning it again keeps the old outputs.
        /// </summary>
        public XElement Xml
        {
            get { return m_Xml; }
            set
            {
                if (value != m_Xml)
                {
                    m_Xml = value;
                    m_HtmlText = null;
                    m_FlowDocumentText = null;
                    OnPropertyChanged("Xml");
                    OnPropertyChanged("HtmlText");
                    OnPropertyChanged("FlowDocumentText");
                }
            }
        }

        public XmlSchema XmlSchema
        {
            get { return m_XmlSchema; }
            set
            {
                if (value != m_XmlSchema)
                {
                    m_XmlSchema = value;
                    OnPropertyChanged("XmlSchema");
                }
            }
        }

        public bool IsXml
        {
            get { return m_IsXml; }
            set
            {
                if (value != m_IsXml)
                {
                    m_IsXml = value;
                    OnPropertyChanged("IsXml");
                }
            }
        }

        public bool IsValid
        {
            get { return m_IsValid; }
            set
            {
                if (value != m_IsValid)
                {
                    m_IsValid = value;
                    OnPropertyChanged("IsValid");
                }
            }
        }

        public bool IsValidated
        {
            get { return m_IsValidated; }
            set
            {
                if (value != m_IsValidated)
                {
                    m_IsValidated = value;
                    OnPropertyChanged("IsValidated");
                }
            }
        }

        public List<Tuple<int, int, int, string>> ErrorList
        {
            get { return m_ErrorList; }
            set
            {
                if (value != m_ErrorList)
                {
                    m_ErrorList = value;
                    OnPropertyChanged("ErrorList");
                }
            }
        }

        /// <summary>
        /// Transformed on the first read after Xml changes, without tag reorganizing.
        /// </summary>
        public string HtmlText
        {
            get
            {
                if (m_HtmlText == null)
                {
                    m_HtmlText = ExecuteTransform(m_HtmlTransform, false);
                }

                return m_HtmlText;
            }
        }

        /// <summary>
        /// Same caching as HtmlText, but the XML is first normalized by ReorganizeTags.
        /// </summary>
        public string FlowDocumentText
        {
            get
            {
                if (m_FlowDocumentText == null)
                {
                    m_FlowDocumentText = ExecuteTransform(m_FlowDocumentTransform, true);
                }

                return m_FlowDocumentText;
            }
        }

        public BackgroundProcessViewModel BackgroundProcess
        {
            get { return m_BackgroundProcess; }
        }
    }
}
