/*
 * Shows a modal dialog that collects an email address as a name, a host and a domain from a combo
 * box, and hands it back to the calling window. The static GetEmail opens the dialog over its
 * owner. Only when the user confirms does it ask the instance GetEmail for the address, built
 * through App.ContentProvider from either the "emaillink" template or the plain "email" one. The
 * OK handler rejects an empty name or host. It then checks the plain form against the
 * application's email regex before closing with a true result.
 */
namespace DynamixAdmin.Windows
{
    using System.Windows;
    using System.Windows.Controls;
    using Library;
    using Kernel;

    public partial class WindowEmail : Window
	{
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowEmail" /> class.
        /// </summary>
        public WindowEmail()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A dialog closed without OK returns string.Empty rather than null; formatted chooses
        /// which template the instance GetEmail uses.
        /// </summary>
        public static string GetEmail(Window owner, bool formatted = true)
        {
            WindowEmail dialog = new WindowEmail();
            // Owner is set before ShowDialog so the dialog stays above the window that opened it.
            dialog.Owner = owner;
            if (dialog.ShowDialog() == true)
                return dialog.GetEmail(formatted);
            else
                return string.Empty;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.textboxName.Focus();
        }

        /// <summary>
        /// Called when [button ok click].
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="RoutedEventArgs" /> instance containing the event data.</param>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.textboxName.Text))
            {
                MessageBox.Show("Email name is empty, please enter a email name.", "Empty email", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textboxName.Focus();
                return;
            }

            // The domain has no emptiness check of its own; only the regex match below covers it.
            if (string.IsNullOrWhiteSpace(this.textboxHost.Text))
            {
                MessageBox.Show("Email host is empty, please enter a email host.", "Empty host", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textboxHost.Focus();
                return;
            }

            // The regex is applied to the plain "email" form, not the link form that may later be
            // returned to the caller.
            if (App.RegexProvider.IsMatch(GetEmail(false), RegexProvider.RegexRule.Email))
            {
                // A true DialogResult is what makes ShowDialog in the static GetEmail return true.
                this.DialogResult = true;
                this.Close();
            }
            else
            {
                MessageBox.Show("Email is invalid, please enter a valid email address.", "Invalid email", MessageBoxButton.OK, MessageBoxImage.Hand);
                this.textboxName.Focus();
                return;
            }
        }

        public string GetEmail(bool withFormat = true)
        {
            // Both templates receive the same three values in the order name, host, domain.
            if (withFormat)
                return App.ContentProvider.GetContent("emaillink", new string[3] { this.textboxName.Text, this.textboxHost.Text, this.comboboxDomain.Text });
            else
                return App.ContentProvider.GetContent("email", new string[3] { this.textboxName.Text, this.textboxHost.Text, this.comboboxDomain.Text });
        }
    }
}
