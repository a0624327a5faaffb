/*
 * Lets the user edit a list of sites in a window. On load it wraps each site from
 * App.SiteManagement in a SiteEntityView and adds it to the SiteCollection resource. New and Edit
 * open a modal WindowSite and, when it returns true, add a new item or update the selected one;
 * Remove asks for confirmation first. Any accepted change enables the save button, which closes
 * the window with a true result so the caller can read the edited list through GetSites.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DynamixAdmin.Library.Collections;

namespace DynamixAdmin.Management
{
   /// <summary>
   /// Interaction logic for WindowManagement.xaml
   /// </summary>
   public partial class WindowManagement : Window
   {
      SiteCollection siteCollection;

      public WindowManagement()
      {
         InitializeComponent();

         // The collection comes from the window's XAML resources, so this must run after
         // InitializeComponent has loaded them.
         siteCollection = (SiteCollection)this.Resources["SiteCollection"];
      }

      private void Window_Loaded(object sender, RoutedEventArgs e)
      {
         foreach (SiteEntity site in App.SiteManagement.GetSites())
         {
            AddItem(site);
         }

         listboxSites.Focus();
      }

      private void AddItem(SiteEntity site)
      {
         SiteEntityView mySite = new SiteEntityView
         {
            Name = site.Name,
            Url = SiteManagement.ConvertUrlToString(site.Url),
            Site = site
         };

         siteCollection.Add(mySite);
      }

      private void listboxSites_MouseDoubleClick(object sender, MouseButtonEventArgs e)
      {
         if (listboxSites.SelectedItem != null)
         {
            // Reuses the Edit handler, which never reads its sender, so null is passed.
            buttonEdit_Click(null, new RoutedEventArgs());
         }
      }

      private void buttonNew_Click(object sender, RoutedEventArgs e)
      {
         WindowSite window = new WindowSite();
         window.Owner = this;

         if (window.ShowDialog() == true)
         {
            buttonSave.IsEnabled = true;

            AddItem(window.GetSite());
         }

         listboxSites.Focus();
      }

      private void buttonEdit_Click(object sender, RoutedEventArgs e)
      {
         SiteEntityView site = listboxSites.SelectedItem as SiteEntityView;

         if (site != null)
         {
            WindowSite window = new WindowSite();
            window.Owner = this;
            window.LoadSite(site.Site);

            if (window.ShowDialog() == true)
            {
               buttonSave.IsEnabled = true;

               SiteEntity mySite = window.GetSite();
               // The existing view item is updated in place, keeping its position in the list, and
               // its Name and Url are refreshed from the returned site.
               site.Site = mySite;
               site.Name = mySite.Name;
               site.Url = SiteManagement.ConvertUrlToString(mySite.Url);
            }

            listboxSites.Focus();
         }
         else
         {
            MessageBox.Show("Please select a site from list.", "No site selected", MessageBoxButton.OK, MessageBoxImage.Exclamation);
         }
      }

      private void buttonRemove_Click(object sender, RoutedEventArgs e)
      {
         SiteEntityView site = listboxSites.SelectedItem as SiteEntityView;

         if (site != null)
         {
            if (MessageBox.Show("Do you want to remove `" + site.Name + "` site?", "Remove site", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
               buttonSave.IsEnabled = true;

               siteCollection.Remove(site);
            }

            listboxSites.Focus();
         }
         else
         {
            MessageBox.Show("Please select a site from list.", "No site selected", MessageBoxButton.OK, MessageBoxImage.Exclamation);
         }
      }

      private void buttonSave_Click(object sender, RoutedEventArgs e)
      {
         // A true result tells the caller to collect the edited list through GetSites.
         DialogResult = true;
         Close();
      }

      /// <summary>
      /// Yields the wrapped SiteEntity of each view item lazily, in collection order, including any
      /// additions and edits made in this window.
      /// </summary>
      internal IEnumerable<SiteEntity> GetSites()
      {
         foreach (SiteEntityView site in siteCollection)
         {
            yield return site.Site;
         }
      }
   }
}
