using System;

using System.Windows;
using System.Windows.Controls;
using DynamixAdmin.Kernel.Library;

namespace DynamixAdmin.Management
{
   /// <summary>
   /// Interaction logic for WindowSite.xaml; the site's fields are loaded, read and checked in
   /// WindowSite.Fields.cs.
   /// </summary>
   public partial class WindowSite : Window
   {
      protected override void OnInitialized(EventArgs e)
      {
         base.OnInitialized(e);

         // Preselecting the first item means GetSite always finds a selected item. LoadSite runs
         // later and can override it.
         comboboxPlatform.SelectedIndex = 0;
      }

      private void buttonSave_Click(object sender, RoutedEventArgs e)
      {
         DialogResult = true;
         Close();
      }
   }
}
