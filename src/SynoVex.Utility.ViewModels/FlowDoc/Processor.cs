/*
 * Parses a single XML node into a node tree once, with the default and "x" prefixes mapped to the
 * WPF presentation and XAML namespaces. It then generates output from that tree on demand for a
 * given element and data context.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml;
using SynoVex.Utility.ViewModels.FlowDoc.Nodes;

namespace SynoVex.Utility.ViewModels.FlowDoc
{
    public class Processor
    {
        private readonly FrameworkElement m_Parent;
        private readonly Parser m_Parser;
        private Node m_ParsedDocument;

        public Processor(FrameworkElement parent, IEnumerable<XmlNode> docValue)
        {
            m_Parent = parent;
            var typeLoader = new TypeLoader(parent);
            m_Parser = new Parser(typeLoader);
            // SingleOrDefault yields null for an empty sequence and throws if there is more than
            // one node.
            var root = docValue == null ? null : docValue.SingleOrDefault();
            // Prefixes are registered before Parse runs so that unprefixed and x: names in the
            // document resolve.
            m_Parser.TypeLoader.AddPrefix(string.Empty, "http://schemas.microsoft.com/winfx/2006/xaml/presentation");
            m_Parser.TypeLoader.AddPrefix("x", "http://schemas.microsoft.com/winfx/2006/xaml");
            m_ParsedDocument = root == null ? null : m_Parser.Parse(root);
        }

        public object Process(FrameworkElement fe, object dataContext)
        {
            // Built without a listener, so bindings are evaluated but no change tracking is
            // registered.
            var generatorContext = new GeneratorContext(fe, m_Parser.TypeLoader);
            var dataVisitor = m_ParsedDocument.Generate(generatorContext, dataContext);
            // Null when generation yields no visitor; otherwise the visitor's Value.
            return dataVisitor == null ? null : dataVisitor.Value;
        }
    }
}
