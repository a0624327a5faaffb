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
            set
            {
                text = value ?? string.Empty;
                if (TextChanged != null)
                    TextChanged();
            }
        }

        public int TextLength
        {
            get { return text.Length; }
        }

        public void Insert(int offset, string insertion)
        {
            Text = text.Insert(offset, insertion);
        }
    }
}
