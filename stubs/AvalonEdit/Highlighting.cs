// Stand-in for the AvalonEdit editor control: highlighting definitions by name, which the
// stand-in editor keeps but does not draw.
namespace ICSharpCode.AvalonEdit.Highlighting
{
    public interface IHighlightingDefinition
    {
        string Name { get; }
    }

    public class HighlightingManager
    {
        public static readonly HighlightingManager Instance = new HighlightingManager();

        public IHighlightingDefinition GetDefinition(string name)
        {
            return new HighlightingDefinition { Name = name };
        }

        private class HighlightingDefinition : IHighlightingDefinition
        {
            public string Name { get; set; }
        }
    }
}
