/*
 * Shows an error title, number and message in a modal window. ShowError blocks until the user
 * closes the window.
 */
using System.Windows;
using System.Windows.Controls;

namespace DynamixAdmin.Windows
{
    /// <summary>
    /// Interaction logic for WindowError.xaml
    /// </summary>
    public partial class WindowError : Window
    {
        /// <summary>
        /// Protected, so other code builds the window through the three-argument constructor or
        /// ShowError.
        /// </summary>
        protected WindowError()
            : base() 
        {
            InitializeComponent();
        }

        public WindowError(string title, string errno, string errmsg) : this()
        {
            Title = title;
            labelErrorNumber.Content = errno;
            textblockMessage.Text = errmsg;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public static void ShowError(string title, string errno, string errmsg, Window owner = null)
        {
            WindowError error = new WindowError(title, errno, errmsg);
            // With a null owner, no Owner is set, so the dialog is not tied to any window.
            if (owner != null)
                error.Owner = owner;
            
            error.ShowDialog();
        }
    }
}
