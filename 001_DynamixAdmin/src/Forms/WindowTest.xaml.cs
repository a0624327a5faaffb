/*
 * A window that only loads its XAML layout; its Loaded handler is empty, so its code adds no
 * behaviour.
 */
using System.Windows;
using System.Windows.Controls;

namespace DynamixAdmin.Forms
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
