/*
 * Dialog that builds an email address from a name box, a host box and a domain combo box. The
 * static GetEmail opens it modally and returns the address, or string.Empty when the dialog is
 * cancelled. The OK handler only closes the dialog with a true result after the address passes its
 * checks. So a non-empty return value has always been validated against the Email rule in its
 * unformatted form.
 */
using System.Windows;

using DynamixAdmin.Kernel;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowEmail.xaml
    /// </summary>
    public partial class WindowEmail : Window
    {
        public WindowEmail()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns the formatted or plain address depending on formatted, or string.Empty when
        /// ShowDialog does not return true.
        /// </summary>
        public static string GetEmail(Window owner, bool formatted = true)
        {
            WindowEmail window = new WindowEmail();
            window.Owner = owner;
            if (window.ShowDialog() == true)
                return window.GetEmail(formatted);
            return string.Empty;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.textboxName.Focus();
        }

        /// <summary>
        /// Checks run in order and stop at the first failure, with focus moved to the box to
        /// correct: blank name, then blank host, then the assembled plain address against the Email
        /// regex rule. The domain combo box has no blank check of its own, so an empty domain is
        /// caught only if the regex rejects it.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.textboxName.Text))
            {
                MessageBox.Show("Email name is empty, please enter a email name.", "Empty email", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textboxName.Focus();
            }
            else if (string.IsNullOrWhiteSpace(this.textboxHost.Text))
            {
                MessageBox.Show("Email host is empty, please enter a email host.", "Empty host", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textboxHost.Focus();
            }
            else if (!App.RegexProvider.IsMatch(this.GetEmail(false), RegexProvider.RegexRule.Email))
            {
                MessageBox.Show("Email is invalid, please enter a valid email address.", "Invalid email", MessageBoxButton.OK, MessageBoxImage.Hand);
                this.textboxName.Focus();
            }
            else
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        public string GetEmail(bool withFormat = true)
        {
            if (withFormat)
                return string.Format("<a href=\"mailto:{0}@{1}.{2}\">{0}@{1}.{2}</a>", this.textboxName.Text, this.textboxHost.Text, this.comboboxDomain.Text);
            else
                return string.Format("{0}@{1}.{2}", this.textboxName.Text, this.textboxHost.Text, this.comboboxDomain.Text);
        }
    }
}
