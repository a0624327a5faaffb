/*
 * Shows a modal dialog that builds a hyperlink from a link, title, text and a chosen target, and
 * returns it through App.ContentProvider's "hyperlink" template. The static GetHyperlink shows it
 * over its owner and reads the Hyperlink property only after OK. OK requires a non-empty link,
 * which can be typed or supplied by the WindowUrl sub-dialog.
 */
using System.Windows;
using System.Windows.Controls;

namespace DynamixAdmin.Windows
{
    public partial class WindowHyperlink : Window
    {
        public WindowHyperlink()
        {
            this.InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.textboxText.Focus();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Only the link is required; title and text may be left empty.
            if (string.IsNullOrWhiteSpace(this.textboxLink.Text))
            {
                MessageBox.Show("Please enter a link.", "Empty Link", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textboxLink.Focus();
                return;
            }
            this.DialogResult = true;
            this.Close();
        }

        private void buttonUrl_Click(object sender, RoutedEventArgs e)
        {
            // A URL picked in the sub-dialog replaces whatever link was typed; a cancelled one
            // (an empty string) leaves it.
            string url = WindowUrl.GetUrl(this, "");
            if (!string.IsNullOrEmpty(url))
                this.textboxLink.Text = url;
        }

        public string Hyperlink
        {
            get
            {
                // The target value comes from the selected item's Tag, not its displayed text, so
                // an item must be selected when this is read.
                return App.ContentProvider.GetContent("hyperlink", this.textboxLink.Text, this.textboxTitle.Text, this.textboxText.Text, (this.comboboxTarget.SelectedItem as ComboBoxItem).Tag.ToString());
            }
        }

        public static string GetHyperlink(Window owner)
        {
            WindowHyperlink dialog = new WindowHyperlink();
            dialog.Owner = owner;
            // A cancelled dialog yields string.Empty.
            if (dialog.ShowDialog() == true)
                return dialog.Hyperlink;
            else
                return string.Empty;
        }
    }
}
