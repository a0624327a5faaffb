// Stand-in for the AvalonEdit editor control: the text an editor shows.
using System;

namespace ICSharpCode.AvalonEdit.Document
{
    public class TextDocument
    {
        private string text = string.Empty;

        /// <summary>
        /// Raised after the text changed, with where the new text ends: after an insert, or 0 when
        /// the whole text was set.
        /// </summary>
        public event Action<int> TextChanged;

        public string Text
        {
            get { return text; }
            set { Change(value ?? string.Empty, 0); }
        }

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
            if (TextChanged != null)
                TextChanged(changeEnd);
        }
    }
}
