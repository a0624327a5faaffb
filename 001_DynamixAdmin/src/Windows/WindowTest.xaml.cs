/*
 * Builds the window from its markup; the Loaded handler does nothing.
 */
using System.Windows;
using System.Windows.Controls;

namespace DynamixAdmin.Windows
{
    /// <summary>
    /// Interaction logic for WindowTest.xaml
    /// </summary>
    public partial class WindowTest : Window
    {
        public WindowTest()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
