/*
 * Dialog for entering or editing a site's name, url, username, password and platform. LoadSite
 * fills the controls from a SiteEntity, turning url and platform into text through SiteManagement,
 * and GetSite builds an entity back from the controls' current text. The OK handler checks the
 * fields in order and accepts the dialog only when all pass.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DynamixAdmin.Management
{
    public partial class WindowSite : Window
    {
        public WindowSite()
        {
            this.InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus starts in the name box, the first field the OK handler checks.
            textboxName.Focus();
        }

        internal void LoadSite(SiteEntity site)
        {
            textboxName.Text = site.Name;
            textboxUrl.Text = SiteManagement.ConvertUrlToString(site.Url);
            textboxUsername.Text = site.Username;
            textboxPassword.Password = site.Password;
            comboboxPlatform.Text = SiteManagement.ConvertPlatformToString(site.Platform);
        }

        internal SiteEntity GetSite()
        {
            // Reads the controls as they stand, with no checks of its own, so the values are
            // validated only when OK was used.
            return SiteManagement.CreateSite(
                textboxName.Text,
                textboxUrl.Text,
                textboxUsername.Text,
                textboxPassword.Password,
                comboboxPlatform.Text);
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(textboxName.Text))
            {
                MessageBox.Show("Please enter a site name");
                this.textboxName.Focus();
            }
            else if (string.IsNullOrEmpty(textboxUrl.Text))
            {
                MessageBox.Show("Please enter site url");
                textboxUrl.Focus();
            }
            else if (!Uri.IsWellFormedUriString(textboxUrl.Text, UriKind.Absolute))
            {
                MessageBox.Show("Please enter a valid and well formed site url");
                textboxUrl.Focus();
            }
            else if (string.IsNullOrEmpty(textboxUsername.Text))
            {
                MessageBox.Show("Please enter a account user name");
                textboxUsername.Focus();
            }
            else if (string.IsNullOrEmpty(textboxPassword.Password))
            {
                MessageBox.Show("Please enter a account password");
                textboxPassword.Focus();
            }
            else
            {
                // Reached only when every check passes; any failed check leaves the dialog open
                // with focus on that field.
                this.DialogResult = true;
                this.Close();
            }
        }
    }
}
