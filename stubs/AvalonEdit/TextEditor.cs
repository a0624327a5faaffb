// Stand-in for the AvalonEdit editor control (no registry here serves the package), written from
// the admin client's own calls: a plain text box that edits the text of its Document. It has no
// line numbers and no colouring; SyntaxHighlighting is only kept.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Highlighting;

[assembly: XmlnsDefinition("http://icsharpcode.net/sharpdevelop/avalonedit", "ICSharpCode.AvalonEdit")]

namespace ICSharpCode.AvalonEdit
{
    public class TextEditor : TextBox
    {
        public static readonly DependencyProperty ShowLineNumbersProperty =
            DependencyProperty.Register("ShowLineNumbers", typeof(bool), typeof(TextEditor), new FrameworkPropertyMetadata(false));

        private TextDocument document;
        private bool updating;

        public TextEditor()
        {
            AcceptsReturn = true;
            AcceptsTab = true;
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            Options = new TextEditorOptions();
            Document = new TextDocument();
        }

        /// <summary>
        /// The text being edited; changes made to it show in the editor and the other way round.
        /// </summary>
        public TextDocument Document
        {
            get { return document; }
            set
            {
                if (document != null)
                    document.TextChanged -= DocumentTextChanged;
                document = value;
                document.TextChanged += DocumentTextChanged;
                DocumentTextChanged(0);
            }
        }

        public TextEditorOptions Options { get; set; }

        public IHighlightingDefinition SyntaxHighlighting { get; set; }

        public bool ShowLineNumbers
        {
            get { return (bool)GetValue(ShowLineNumbersProperty); }
            set { SetValue(ShowLineNumbersProperty, value); }
        }

        public bool WordWrap
        {
            get { return TextWrapping == TextWrapping.Wrap; }
            set { TextWrapping = value ? TextWrapping.Wrap : TextWrapping.NoWrap; }
        }

        public int CaretOffset
        {
            get { return CaretIndex; }
            set { CaretIndex = value; }
        }

        public new void AppendText(string text)
        {
            document.Insert(document.TextLength, text);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            if (!updating)
                document.Text = Text;
        }

        private void DocumentTextChanged(int changeEnd)
        {
            if (Text == document.Text)
                return;
            updating = true;
            Text = document.Text;
            // As in the editor control, the caret stays after text the document inserted.
            CaretIndex = changeEnd;
            updating = false;
        }
    }

    /// <summary>
    /// The editor's options that the client sets; the stand-in keeps them.
    /// </summary>
    public class TextEditorOptions
    {
        public bool CutCopyWholeLine { get; set; }
        public bool EnableEmailHyperlinks { get; set; }
        public bool EnableHyperlinks { get; set; }
        public bool EnableTextDragDrop { get; set; }
    }
}
