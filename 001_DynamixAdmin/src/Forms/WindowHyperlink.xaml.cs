/*
 * Dialog that composes an HTML anchor from link, title, text and target inputs. The link can be
 * typed or built through the WindowUrl dialog. GetHyperlink shows it modally and returns the
 * anchor markup, or string.Empty when cancelled.
 */
using System.Windows;
using System.Windows.Controls;

using DynamixAdmin.Kernel;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowHyperlink.xaml
    /// </summary>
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

        /// <summary>
        /// Only the link is required; the title and text may be blank and are still written into
        /// the anchor.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.textboxLink.Text))
            {
                MessageBox.Show("Please enter a link.", "Empty Link", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textboxLink.Focus();
            }
            else
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        private void buttonUrl_Click(object sender, RoutedEventArgs e)
        {
            // A cancelled WindowUrl returns string.Empty, which leaves the current link text.
            string url = WindowUrl.GetUrl(this);
            if (!string.IsNullOrEmpty(url))
                this.textboxLink.Text = url;
        }

        public string Hyperlink
        {
            get
            {
                return string.Format("<a href=\"{0}\" title=\"{1}\" target=\"{3}\">{2}</a>",
                    this.textboxLink.Text,
                    this.textboxTitle.Text,
                    this.textboxText.Text,
                    (this.comboboxTarget.SelectedItem as ComboBoxItem).Tag);
            }
        }

        public static string GetHyperlink(Window owner)
        {
            WindowHyperlink window = new WindowHyperlink();
            window.Owner = owner;
            if (window.ShowDialog() == true)
                return window.Hyperlink;
            return string.Empty;
        }
    }
}
