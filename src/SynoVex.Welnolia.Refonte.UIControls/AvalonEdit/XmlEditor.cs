/*
 * Hosts an XML text editor that checks its text and keeps an XElement binding in step with it. The
 * Xml property pushes an element's text into the editor. Any edit clears every status flag and the
 * cached document. ParseText reports AXmlParser syntax errors as red markers; only error-free text
 * is then loaded through an XmlReader built from XmlSchema, and load or schema errors become green
 * markers. TextParsed then copies the results kept in the volatile fields into the dependency
 * properties and writes the parsed root back into Xml, so it only makes sense after ParseText has
 * filled those fields.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Schema;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Xml;

namespace SynoVex.Welnolia.Refonte.UIControls.AvalonEdit
{
    public class XmlEditor : MarkerEditor
    {
        #region Xml

        /// <summary>
        /// Identifies the Xml dependency property.
        /// </summary>
        public static readonly DependencyProperty XmlProperty =
            DependencyProperty.Register("Xml", typeof(XElement), typeof(XmlEditor),
                new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, Xml_PropertyChanged));

        /// <summary>
        /// True only while TextParsed assigns Xml, so the change handler does not replace the
        /// Document with the parsed root's serialized text.
        /// </summary>
        private bool m_IsLocalChange;

        /// <summary>
        /// Gets or sets the XElement property. 
        /// </summary>
        public XElement Xml
        {
            get { return (XElement)GetValue(XmlProperty); }
            set { SetValue(XmlProperty, value); }
        }

        /// <summary>
        /// Handles changes to the Xml property.
        /// </summary>
        private static void Xml_PropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var xmlEditor = dependencyObject as XmlEditor;
            if (xmlEditor == null)
            {
                return;
            }
            xmlEditor.Xml_PropertyChanged(dependencyPropertyChangedEventArgs.OldValue, dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// A null value, or anything that is not an XElement, clears the Document; otherwise the
        /// element's indented text (SaveOptions.None) becomes a new TextDocument.
        /// </summary>
        private void Xml_PropertyChanged(object oldValue, object newValue)
        {
            if (m_IsLocalChange)
            {
                return;
            }
            var xElement = newValue as XElement;
            if (xElement == null)
            {
                Document = null;
                return;
            }
            Document = new ICSharpCode.AvalonEdit.Document.TextDocument(xElement.ToString(SaveOptions.None));
        }

        #endregion

        #region IsXml

        /// <summary>
        /// Identifies the IsXml Dependency Property.
        /// </summary>
        private static readonly DependencyPropertyKey IsXmlPropertyKey = DependencyProperty.RegisterReadOnly("IsXml", typeof(bool), typeof(XmlEditor),
            new UIPropertyMetadata(false));

        /// <summary>
        /// Identifies the IsXml Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsXmlProperty = IsXmlPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the IsXml2 Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsXml2Property = DependencyProperty.Register("IsXml2", typeof(bool), typeof(XmlEditor), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value telling if the Document is in a valid XML format ... Read-only property.
        /// </summary>
        public bool IsXml
        {
            get { return (bool)GetValue(IsXmlProperty); }
            // Only this class can set it, through the private key: an edit clears it and
            // TextParsed sets it from the last parse.
            private set { SetValue(IsXmlPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value telling if the Document is in a valid XML format ... Read-write property.
        /// </summary>
        public bool IsXml2
        {
            get { return (bool)GetValue(IsXml2Property); }
            // This class writes it at the same points and with the same value as IsXml.
            set { SetValue(IsXml2Property, value); }
        }

        #endregion

        #region IsValid

        /// <summary>
        /// Identifies the IsValid Dependency Property.
        /// </summary>
        private static readonly DependencyPropertyKey IsValidPropertyKey = DependencyProperty.RegisterReadOnly("IsValid", typeof(bool), typeof(XmlEditor),
                                                                                                       new UIPropertyMetadata(false));
        /// <summary>
        /// Identifies the IsValid Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsValidProperty = IsValidPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the IsValid2 Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsValid2Property = DependencyProperty.Register("IsValid2", typeof(bool), typeof(XmlEditor), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value telling if the Document is valid according to the SyntaxErrors ... Read-only property.
        /// </summary>
        public bool IsValid
        {
            get { return (bool)GetValue(IsValidProperty); }
            // True only when the last parse produced no markers at all, neither syntax nor
            // schema/load ones.
            private set { SetValue(IsValidPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value telling if the Document is valid according to the SyntaxErrors ... Read-write property.
        /// </summary>
        public bool IsValid2
        {
            get { return (bool)GetValue(IsValid2Property); }
            set { SetValue(IsValid2Property, value); }
        }

        #endregion

        #region IsValidated

        /// <summary>
        /// Identifies the IsValidated Dependency Property.
        /// </summary>
        private static readonly DependencyPropertyKey IsValidatedPropertyKey = DependencyProperty.RegisterReadOnly("IsValidated", typeof(bool), typeof(XmlEditor),
            new PropertyMetadata(false));

        /// <summary>
        /// Identifies the IsValidated Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsValidatedProperty = IsValidatedPropertyKey.DependencyProperty;

        /// <summary>
        /// Identifies the IsValidated2 Dependency Property.
        /// </summary>
        public static readonly DependencyProperty IsValidated2Property = DependencyProperty.Register("IsValidated2", typeof(bool), typeof(XmlEditor), new UIPropertyMetadata(false));

        /// <summary>
        /// Gets or sets a value telling if the Document is validated according to the SyntaxErrors ... Read-only property.
        /// </summary>
        public bool IsValidated
        {
            get { return (bool)GetValue(IsValidatedProperty); }
            // False from an edit until the next TextParsed, so IsXml and IsValid only describe the
            // text once this is true.
            private set { SetValue(IsValidatedPropertyKey, value); }
        }

        /// <summary>
        /// Gets or sets a value telling if the Document is validated according to the SyntaxErrors ... Read-write property.
        /// </summary>
        public bool IsValidated2
        {
            get { return (bool)GetValue(IsValidated2Property); }
            set { SetValue(IsValidated2Property, value); }
        }

        #endregion

        #region XmlSchema

        /// <summary>
        /// Identifies the <see cref="XmlSchemaProperty"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty XmlSchemaProperty =
            DependencyProperty.Register("XmlSchema", typeof(object), typeof(XmlEditor),
                                        new UIPropertyMetadata(null, XmlSchema_PropertyChanged));

        /// <summary>
        /// Settings built from the current XmlSchema; null when XmlSchema is not an XmlSchema
        /// instance.
        /// </summary>
        private volatile XmlReaderSettings m_XmlReaderSettings;

        /// <summary>
        /// Results of the last ParseText call, kept here until TextParsed copies them into the
        /// dependency properties.
        /// </summary>
        private volatile bool m_IsXml;
        private volatile bool m_IsValid;

        /// <summary>
        /// Document loaded from the last error-free text; an edit resets it to null, and only a
        /// successful load sets it again.
        /// </summary>
        private volatile XDocument m_XDocument;

        /// <summary>
        /// Gets/sets the XmlSchema property.
        /// </summary>
        public object XmlSchema
        {
            get { return GetValue(XmlSchemaProperty); }
            set { SetValue(XmlSchemaProperty, value); }
        }

        /// <summary>
        /// Handles changes to the XmlSchema property.
        /// </summary>
        private static void XmlSchema_PropertyChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs dependencyPropertyChangedEventArgs)
        {
            var xmlEditor = dependencyObject as XmlEditor;
            if (xmlEditor == null)
            {
                return;
            }
            xmlEditor.XmlSchema_PropertyChanged(dependencyPropertyChangedEventArgs.OldValue, dependencyPropertyChangedEventArgs.NewValue);
        }

        /// <summary>
        /// Only an XmlSchema object builds new settings; null or an object of any other type sets
        /// the field to null.
        /// </summary>
        private void XmlSchema_PropertyChanged(object oldValue, object newValue)
        {
            var xmlSchema = newValue as XmlSchema;
            if (xmlSchema == null)
            {
                m_XmlReaderSettings = null;
                return;
            }
            // DTDs are ignored, the text must form one document with a single root, and comments,
            // processing instructions and whitespace are kept while validating against Schemas.
            var xmlReaderSettings = new XmlReaderSettings
                                    {
                                        DtdProcessing = DtdProcessing.Ignore,
                                        ValidationType = ValidationType.Schema,
                                        ConformanceLevel = ConformanceLevel.Document,
                                        IgnoreComments = false,
                                        IgnoreProcessingInstructions = false,
                                        IgnoreWhitespace = false
                                    };
            xmlReaderSettings.Schemas.Add(xmlSchema);
            // The settings are filled in completely before being stored in the field that
            // ParseText reads.
            m_XmlReaderSettings = xmlReaderSettings;
        }

        #endregion

        public XmlEditor()
        {
            // Uses AvalonEdit's built-in XML highlighting definition.
            SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("XML");
            TextChanged += XmlEditor_TextChanged;
        }

        /// <summary>
        /// Resets all flags and the cached document on each edit, so results from the earlier text
        /// never describe the new text.
        /// </summary>
        private void XmlEditor_TextChanged(object sender, EventArgs e)
        {
            IsValidated = IsValidated2 = false;
            IsXml = IsXml2 = false;
            IsValid = IsValid2 = false;
            m_XDocument = null;
        }

        /// <summary>
        /// Red marks syntax errors found by AXmlParser.
        /// </summary>
        private static readonly Color SyntaxErrorColor = Color.FromRgb(255, 0, 0);
        /// <summary>
        /// Green marks errors raised while loading with the reader settings, including schema
        /// validation errors.
        /// </summary>
        private static readonly Color SchemaErrorColor = Color.FromRgb(0, 192, 0);

        /// <summary>
        /// Builds the marker list for the text: first syntax errors, then, only if there are none,
        /// errors from loading and validating; it also records m_IsXml and m_IsValid for
        /// TextParsed.
        /// </summary>
        protected override System.Collections.Generic.List<Marker> ParseText(ICSharpCode.AvalonEdit.Document.ITextSource textSource)
        {
            // No source gives a null list and both flags false.
            if (textSource == null)
            {
                m_IsXml = false;
                m_IsValid = false;
                return null;
            }
            var parser = new AXmlParser();
            AXmlDocument xmldoc;
            try
            {
                // The parser's write lock is held around Parse and released in finally, even if
                // Parse throws.
                parser.Lock.EnterWriteLock();
                xmldoc = parser.Parse(textSource.Text, null);
            }
            finally
            {
                parser.Lock.ExitWriteLock();
            }
            // Each syntax error becomes a marker at its offset and length.
            var markers = xmldoc.SyntaxErrors.Select(syntaxError => new Marker
                                                                    {
                                                                        Offset = syntaxError.StartOffset,
                                                                        Length = syntaxError.Length,
                                                                        Message = syntaxError.Message,
                                                                        MarkerColor = SyntaxErrorColor,
                                                                    })
                                             .ToList();
            // Text with any syntax error is never loaded or schema-checked.
            m_IsXml = markers.Count == 0;
            if (m_IsXml)
            {
                try
                {
                    using (var stringReader = new StringReader(textSource.Text))
                    {
                        using (var xmlReader = XmlReader.Create(stringReader, m_XmlReaderSettings))
                        {
                            // With ValidationType.Schema and no validation handler, schema errors
                            // surface as exceptions from this load.
                            m_XDocument = XDocument.Load(xmlReader);
                        }
                    }
                }
                catch (XmlSchemaValidationException ex)
                {
                    // The exception's line and position are turned into a text location, and one
                    // character is marked there.
                    markers.Add(new Marker
                                {
                                    Location = new ICSharpCode.AvalonEdit.Document.TextLocation(ex.LineNumber, ex.LinePosition),
                                    Length = 1,
                                    Message = ex.Message,
                                    MarkerColor = SchemaErrorColor,
                                });
                }
                catch (XmlException ex)
                {
                    // Well-formedness errors raised by the reader are marked the same way.
                    markers.Add(new Marker
                                {
                                    Location = new ICSharpCode.AvalonEdit.Document.TextLocation(ex.LineNumber, ex.LinePosition),
                                    Length = 1,
                                    Message = ex.Message,
                                    MarkerColor = SchemaErrorColor,
                                });
                }
                catch (Exception ex)
                {
                    // Any other failure has no position, so it is marked at the start of the text.
                    markers.Add(new Marker
                                {
                                    Offset = 0,
                                    Length = 1,
                                    Message = ex.Message,
                                    MarkerColor = SchemaErrorColor,
                                });
                }
            }
            // Example: no syntax errors but one schema error gives m_IsXml true and m_IsValid
            // false.
            m_IsValid = markers.Count == 0;
            return markers;
        }

        /// <summary>
        /// Publishes the results of the last ParseText call to the dependency properties.
        /// </summary>
        protected override void TextParsed()
        {
            IsXml = IsXml2 = m_IsXml;
            IsValid = IsValid2 = m_IsValid;
            try
            {
                // Xml receives the loaded root, or null when nothing loaded, while the flag keeps
                // its handler from rewriting the Document.
                m_IsLocalChange = true;
                Xml = m_XDocument == null ? null : m_XDocument.Root;
            }
            finally
            {
                m_IsLocalChange = false;
            }
            // Set last, after every other flag and Xml have been updated.
            IsValidated = IsValidated2 = true;
        }
    }
}
