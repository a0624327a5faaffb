using System;

using System.Windows;
using System.Windows.Controls;
using DynamixAdmin.Kernel.Library;

namespace DynamixAdmin.Management
{
   /// <summary>
   /// Interaction logic for WindowSite.xaml
   /// </summary>
   public partial class WindowSite : Window
   {
      public WindowSite()
      {
         InitializeComponent();
      }

      protected override void OnInitialized(EventArgs e)
      {
         base.OnInitialized(e);

         // Preselecting the first item means GetSite always finds a selected item. LoadSite runs
         // later and can override it.
         comboboxPlatform.SelectedIndex = 0;
      }

      private void Window_Loaded(object sender, RoutedEventArgs e)
      {
         textboxName.Focus();
      }

      private void buttonSave_Click(object sender, RoutedEventArgs e)
      {
         DialogResult = true;
         Close();
      }

      public void LoadSite(SiteEntity site)
      {
         textboxName.Text = site.Name;
         textboxUrl.Text = SiteManagement.ConvertUrlToString(site.Url);
         textboxUsername.Text = site.Username;
         passwordboxPassword.Password = site.Password;

         // These indices assume the combo box lists PHP first and ASP.NET second. GetSite maps the
         // selected item's text back to a platform.
         switch (site.Platform)
         {
            case Platform.PHP:
               comboboxPlatform.SelectedIndex = 0;
               break;

            case Platform.ASPNET:
               comboboxPlatform.SelectedIndex = 1;
               break;
         }
      }

      public SiteEntity GetSite()
      {
         // The selected item's content must be a string. CreateSite can throw UriFormatException
         // after the dialog has already closed with a true result.
         return SiteManagement.CreateSite(textboxName.Text, textboxUrl.Text, textboxUsername.Text, passwordboxPassword.Password, (string)((ComboBoxItem)comboboxPlatform.SelectedItem).Content);
      }
   }
}
