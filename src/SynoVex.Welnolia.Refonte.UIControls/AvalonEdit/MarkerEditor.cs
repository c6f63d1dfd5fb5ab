using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using ICSharpCode.AvalonEdit;
using ICSharpCode.AvalonEdit.Document;

namespace SynoVex.Welnolia.Refonte.UIControls.AvalonEdit
{
    /// <summary>
    /// A stretch of text to mark and its message, placed by Offset, or by Location when the parser
    /// gives a line and column.
    /// </summary>
    public class Marker
    {
        public int Offset { get; set; }
        public TextLocation? Location { get; set; }
        public int Length { get; set; }
        public string Message { get; set; }
        public Color MarkerColor { get; set; }
        public Color? BackgroundColor { get; set; }
    }

    /// <summary>
    /// Editor that parses its text half a second after the last edit, off the UI thread
    /// (ParseText), keeps the markers found and shows the message of the one under the mouse,
    /// then calls TextParsed on the UI thread. A result for text changed meanwhile is dropped.
    /// </summary>
    public abstract class MarkerEditor : TextEditor
    {
        private readonly DispatcherTimer m_Timer = new DispatcherTimer { Interval = TimeSpan.FromMilliseconds(500) };
        private List<Marker> m_Markers = new List<Marker>();

        protected MarkerEditor()
        {
            m_Timer.Tick += (sender, e) => Refresh();
            TextChanged += (sender, e) => { m_Timer.Stop(); m_Timer.Start(); };
            TextArea.MouseMove += TextArea_MouseMove;
        }

        protected abstract List<Marker> ParseText(ITextSource textSource);

        protected abstract void TextParsed();

        /// <summary>
        /// Parses the current text now.
        /// </summary>
        public async void Refresh()
        {
            m_Timer.Stop();
            var text = Text;
            var textSource = new TextDocument(text);
            var markers = await Task.Run(() => ParseText(textSource)) ?? new List<Marker>();
            if (Text != text)
                return;
            foreach (var marker in markers.Where(m => m.Location.HasValue))
                marker.Offset = textSource.GetOffset(marker.Location.Value);
            m_Markers = markers;
            TextParsed();
        }

        private void TextArea_MouseMove(object sender, MouseEventArgs e)
        {
            var position = TextArea.TextView.GetPosition(e.GetPosition(TextArea));
            var offset = position.HasValue && Document != null ? Document.GetOffset(position.Value.Line, position.Value.Column) : -1;
            var marker = m_Markers.FirstOrDefault(m => offset >= m.Offset && offset < m.Offset + m.Length);
            TextArea.ToolTip = marker == null ? null : marker.Message;
        }
    }
}
