// Stand-in for ICSharpCode.AvalonEdit.Document: the text of an editor, its changes and positions.
using System;

namespace ICSharpCode.AvalonEdit.Document
{
    public interface ITextSource
    {
        string Text { get; }
    }

    /// <summary>A position in a document: line and column, both counted from 1.</summary>
    public struct TextLocation
    {
        public TextLocation(int line, int column) : this()
        {
            Line = line;
            Column = column;
        }

        public int Line { get; private set; }
        public int Column { get; private set; }
    }

    /// <summary>
    /// These args carry only the offset and inserted length, unlike AvalonEdit's, which also give
    /// the removal length and the removed and inserted text.
    /// </summary>
    public class DocumentChangeEventArgs : EventArgs
    {
        public DocumentChangeEventArgs(int offset, int insertionLength)
        {
            Offset = offset;
            InsertionLength = insertionLength;
        }

        public int Offset { get; private set; }
        public int InsertionLength { get; private set; }
    }

    /// <summary>Editable text; Changed follows every change.</summary>
    public class TextDocument : ITextSource
    {
        private string m_Text;

        public TextDocument(string text)
        {
            m_Text = text ?? string.Empty;
        }

        public string Text
        {
            get { return m_Text; }
        }

        public event EventHandler<DocumentChangeEventArgs> Changed;

        public string GetText(int offset, int length)
        {
            return m_Text.Substring(offset, length);
        }

        public void Remove(int offset, int length)
        {
            Replace(offset, length, string.Empty);
        }

        public void Replace(int offset, int length, string text)
        {
            m_Text = m_Text.Remove(offset, length).Insert(offset, text);
            if (Changed != null)
                Changed(this, new DocumentChangeEventArgs(offset, text.Length));
        }

        public int GetOffset(TextLocation location)
        {
            return GetOffset(location.Line, location.Column);
        }

        /// <summary>Offset of a line and column (from 1); a column past the line's end gives the line's end.</summary>
        public int GetOffset(int line, int column)
        {
            var start = 0;
            for (var i = 1; i < line; i++)
            {
                // Only '\n' ends a line in this stub, so a lone '\r' stays inside the line, unlike
                // AvalonEdit, which also breaks lines at a lone '\r'.
                var end = m_Text.IndexOf('\n', start);
                if (end < 0)
                    throw new ArgumentOutOfRangeException("line");
                start = end + 1;
            }
            var lineEnd = m_Text.IndexOf('\n', start);
            if (lineEnd < 0)
                lineEnd = m_Text.Length;
            else if (lineEnd > start && m_Text[lineEnd - 1] == '\r')
                lineEnd--;
            return start + Math.Max(0, Math.Min(column - 1, lineEnd - start));
        }
    }
}
