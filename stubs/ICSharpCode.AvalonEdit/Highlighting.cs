// Stand-in for ICSharpCode.AvalonEdit.Highlighting: definitions are named only; the stand-in editor colours nothing.
namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    public class HighlightingManager
    {
        private static readonly HighlightingManager s_Instance = new HighlightingManager();

        public static HighlightingManager Instance
        {
            get { return s_Instance; }
        }

        public IHighlightingDefinition GetDefinition(string name)
        {
            // Any name, known or not, gives a new definition in this stub, unlike AvalonEdit,
            // which returns null for an unknown name.
            return new Definition(name);
        }

        private class Definition : IHighlightingDefinition
        {
            public Definition(string name)
            {
                Name = name;
            }

            public string Name { get; private set; }
        }
    }
}
