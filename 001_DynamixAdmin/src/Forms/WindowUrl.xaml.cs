/*
 * Dialog that assembles a URL from a scheme, an optional subdomain, an address, an optional domain
 * and an optional path. GetUrl shows it modally and returns the built URL, or string.Empty when
 * cancelled. The OK handler requires a non-blank address. It also requires the URL built by the
 * Url getter to match the Url regex rule before it closes with a true result.
 */
using System;
using System.Windows;
using System.Windows.Controls;

using DynamixAdmin.Kernel;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowUrl.xaml
    /// </summary>
    public partial class WindowUrl : Window
    {
         public WindowUrl()
        {
            this.InitializeComponent();
        }

        public static string GetUrl(Window owner, string url = "")
        {
            WindowUrl window = new WindowUrl();
            window.Owner = owner;
            if (!string.IsNullOrWhiteSpace(url))
                window.Url = url;
            if (window.ShowDialog() == true)
                return window.Url;

            return string.Empty;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.textboxAddress.Focus();
        }

        private void textboxAddress_TextChanged(object sender, TextChangedEventArgs e)
        {
            
        }

        private void comboboxDomain_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
           
        }

        /// <summary>
        /// An empty address is rejected before the URL is built; a URL that fails the regex leaves
        /// focus where it was.
        /// </summary>
        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(this.textboxAddress.Text))
            {
                MessageBox.Show("Url address is empty, please enter a url address.", "Empty", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textboxAddress.Focus();
            }
            else if (!App.RegexProvider.IsMatch(this.Url, RegexProvider.RegexRule.Url))
            {
                MessageBox.Show("Url is invalid, please enter a valid url.", "Invalid url", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        public string Url
        {
            get
            {
                UriBuilder builder = new UriBuilder(this.comboboxSchema.Text, 
                    (!string.IsNullOrWhiteSpace(this.comboboxSubdomain.Text) ? this.comboboxSubdomain.Text + "." : "" ) + this.textboxAddress.Text +
                    (!string.IsNullOrWhiteSpace(this.comboboxDomain.Text) ? "." + this.comboboxDomain.Text : ""));
                if (!string.IsNullOrWhiteSpace(this.textboxPath.Text))
                    builder.Path = this.textboxPath.Text;
                return builder.ToString();
            }
            set
            { 
            }
        }
    }
}
