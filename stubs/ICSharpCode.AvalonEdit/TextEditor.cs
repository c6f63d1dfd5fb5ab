// Stand-in for AvalonEdit's editor (ICSharpCode.AvalonEdit, .Editing, .Rendering): a TextBox shows and edits the TextDocument; no highlighting.
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;
using ICSharpCode.AvalonEdit.Highlighting;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>A position in the text: line and column, both counted from 1.</summary>
    public struct TextViewPosition
    {
        public TextViewPosition(int line, int column) : this()
        {
            Line = line;
            Column = column;
        }

        public int Line { get; private set; }
        public int Column { get; private set; }
    }

    /// <summary>Edits its Document through a TextArea; TextChanged follows every change of the text or of the Document.</summary>
    public class TextEditor : Control
    {
        private TextDocument m_Document;

        public TextEditor()
        {
            TextArea = new TextArea();
            AddVisualChild(TextArea);
            AddLogicalChild(TextArea);
            TextArea.TextChanged += TextArea_TextChanged;
            Document = new TextDocument(string.Empty);
        }

        public TextArea TextArea { get; private set; }

        /// <summary>
        /// A plain property that nothing here reads, so setting it colours nothing, unlike
        /// AvalonEdit, where SyntaxHighlighting is a dependency property that drives the
        /// highlighting.
        /// </summary>
        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        public event EventHandler TextChanged;

        public TextDocument Document
        {
            get { return m_Document; }
            set
            {
                if (m_Document != null)
                    m_Document.Changed -= Document_Changed;
                m_Document = value;
                if (m_Document != null)
                    m_Document.Changed += Document_Changed;
                Document_Changed(this, null);
            }
        }

        /// <summary>
        /// Read-only in this stub, unlike AvalonEdit, whose Text also has a setter that replaces
        /// the document's text.
        /// </summary>
        public string Text
        {
            get { return m_Document == null ? string.Empty : m_Document.Text; }
        }

        /// <summary>The text position under a point of this editor, null off the text.</summary>
        public TextViewPosition? GetPositionFromPoint(Point point)
        {
            return TextArea.TextView.GetPosition(TranslatePoint(point, TextArea));
        }

        private void Document_Changed(object sender, DocumentChangeEventArgs e)
        {
            if (TextArea.Text != Text)
                TextArea.Text = Text;
            if (TextChanged != null)
                TextChanged(this, EventArgs.Empty);
        }

        /// <summary>Carries what the user typed into the Document.</summary>
        private void TextArea_TextChanged(object sender, TextChangedEventArgs e)
        {
            var text = TextArea.Text;
            if (text == Text)
                return;
            if (m_Document == null)
                Document = new TextDocument(text);
            else if (e.Changes.Count == 1)
            {
                var change = e.Changes.First();
                m_Document.Replace(change.Offset, change.RemovedLength, text.Substring(change.Offset, change.AddedLength));
            }
            else
                m_Document.Replace(0, m_Document.Text.Length, text);
        }

        protected override int VisualChildrenCount
        {
            get { return 1; }
        }

        protected override Visual GetVisualChild(int index)
        {
            return TextArea;
        }

        protected override Size MeasureOverride(Size constraint)
        {
            TextArea.Measure(constraint);
            return TextArea.DesiredSize;
        }

        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            TextArea.Arrange(new Rect(arrangeBounds));
            return arrangeBounds;
        }
    }
}

namespace ICSharpCode.AvalonEdit.Editing
{
    /// <summary>The editing surface: a multi-line TextBox.</summary>
    public class TextArea : TextBox
    {
        /// <summary>
        /// The editing surface here is a TextBox, so it exposes TextBox members; AvalonEdit's
        /// TextArea is its own control and does not derive from TextBox.
        /// </summary>
        internal TextArea()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            Caret = new Caret(this);
            TextView = new Rendering.TextView(this);
        }

        public Caret Caret { get; private set; }

        public Rendering.TextView TextView { get; private set; }

        /// <summary>Raised before typed text goes in; Handled refuses it.</summary>
        public event TextCompositionEventHandler TextEntering
        {
            add { PreviewTextInput += value; }
            remove { PreviewTextInput -= value; }
        }

        internal TextViewPosition PositionAt(int offset)
        {
            var line = GetLineIndexFromCharacterIndex(offset);
            return new TextViewPosition(line + 1, offset - GetCharacterIndexFromLineIndex(line) + 1);
        }
    }

    public class Caret
    {
        private readonly TextArea m_TextArea;

        internal Caret(TextArea textArea)
        {
            m_TextArea = textArea;
        }

        /// <summary>
        /// Set-only in this stub; AvalonEdit's Caret.Position can also be read.
        /// </summary>
        public TextViewPosition Position
        {
            set { m_TextArea.CaretIndex = m_TextArea.GetCharacterIndexFromLineIndex(value.Line - 1) + value.Column - 1; }
        }
    }
}

namespace ICSharpCode.AvalonEdit.Rendering
{
    public class TextView
    {
        private readonly Editing.TextArea m_TextArea;

        internal TextView(Editing.TextArea textArea)
        {
            m_TextArea = textArea;
        }

        /// <summary>The text position under a point of the text area, null off the text.</summary>
        public TextViewPosition? GetPosition(Point point)
        {
            var offset = m_TextArea.GetCharacterIndexFromPoint(point, true);
            if (offset < 0)
                return null;
            return m_TextArea.PositionAt(offset);
        }
    }
}
