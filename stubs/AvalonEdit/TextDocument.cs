// Stand-in for the AvalonEdit editor control: the text an editor shows.
using System;

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
        private string text = string.Empty;

        /// <summary>
        /// Raised after the text changed.
        /// </summary>
        public event Action TextChanged;

        public string Text
        {
            get { return text; }
            set { Change(value ?? string.Empty, 0); }
        }

        /// <summary>
        /// Where the last change's new text ends: after an insert, or 0 when the whole text was set.
        /// </summary>
        internal int ChangeEnd { get; private set; }

        public int TextLength
        {
            get { return text.Length; }
        }

        public void Insert(int offset, string insertion)
        {
            Change(text.Insert(offset, insertion), offset + insertion.Length);
        }

        private void Change(string newText, int changeEnd)
        {
            text = newText;
            ChangeEnd = changeEnd;
            if (TextChanged != null)
                TextChanged();
        }
    }
}
