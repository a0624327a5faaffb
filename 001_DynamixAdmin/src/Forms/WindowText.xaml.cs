/*
 * Modal text-editor dialog: GetText applies a maximum length, shows it, and returns the editor
 * content with or without formatting, or string.Empty when cancelled.
 */
using System.Windows;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowText.xaml
    /// </summary>
    public partial class WindowText : Window
    {
        public WindowText()
        {
            this.InitializeComponent();
        }

        public static string GetText(Window owner, int maxlength, bool formatted = true)
        {
            WindowText window = new WindowText();
            window.Owner = owner;
            // The limit is set on the editor before the dialog is shown, so it already holds while
            // the user types.
            window.SetMaxLength(maxlength);
            if (window.ShowDialog() == true)
                return window.GetText(formatted);

            return string.Empty;
        }

        public string GetText(bool withFormat = true)
        {
            if (withFormat)
                return texteditorContent.TextWithFormat;
            return texteditorContent.Text;
        }

        public void SetMaxLength(int max)
        {
            this.texteditorContent.MaxLength = max;
        }

        /// <summary>
        /// Unlike the other dialogs, OK has no checks, so empty text is accepted and returned.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }
    }
}
