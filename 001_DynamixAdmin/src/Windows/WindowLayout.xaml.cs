/*
 * Shows a modal dialog that wraps text in a layout element with optional id and class attributes,
 * produced by App.ContentProvider's "layout" template. The static GetHtmlLayout returns GetText
 * only on OK. OK does no validation, so an empty form still yields content.
 */
using System.Windows;

namespace DynamixAdmin.Windows
{
    public partial class WindowLayout : Window
    {
        public WindowLayout()
        {
            this.InitializeComponent();
        }

        public static string GetHtmlLayout(Window owner)
        {
            WindowLayout dialog = new WindowLayout();
            dialog.Owner = owner;
            if (dialog.ShowDialog() == true)
                return dialog.GetText();
            else
                return string.Empty;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.textboxID.Focus();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        public string GetText()
        {
            string id = "";
            // An attribute is built only when its box is non-blank, with a leading space; e.g. ID
            // "main" becomes ` id="main"`, while a blank ID adds nothing.
            if (!string.IsNullOrWhiteSpace(this.textboxID.Text))
                id = " id=\"" + this.textboxID.Text + "\"";
            string classes = "";
            if (!string.IsNullOrWhiteSpace(this.textboxClass.Text))
                classes = " class=\"" + this.textboxClass.Text + "\"";
            // The template gets id and classes already formatted, so it places them as given.
            return App.ContentProvider.GetContent("layout", id, classes, this.textboxText.Text);
        }
    }
}
