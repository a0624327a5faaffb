/*
 * A modal error dialog that shows a title, an error number and a message. ShowError builds it,
 * parents it to the owner only when one is given, and blocks until it closes. The protected
 * constructor only loads the XAML, and the public constructor chains through it before filling the
 * controls.
 */
using System.Windows;
using System.Windows.Controls;

namespace DynamixAdmin.Forms
{
	/// <summary>
	/// Interaction logic for WindowError.xaml
	/// </summary>
    public partial class WindowError : Window
    {
        protected  WindowError()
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
            WindowError wr = new WindowError(title, errno, errmsg);
            if (owner != null)
            {
                wr.Owner = owner;
            }
            wr.ShowDialog();
        }
    }
}
