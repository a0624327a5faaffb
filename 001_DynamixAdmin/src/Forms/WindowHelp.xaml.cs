/*
 * Gives the path of the application's HTML help page, combining App.AppDirectory with a "Help"
 * folder and "help.html".
 */
using System.IO;
using System.Windows;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowHelp.xaml
    /// </summary>
    public partial class WindowHelp : Window
    {
        public WindowHelp()
        {
            this.InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        public static string GetHelpFilename()
        {
            return Path.Combine(App.AppDirectory, "Help", "help.html");
        }
    }
}
