/*
 * A dialog that renumbers the Order values of a set of menus. The caller adds entries with SetMenu
 * before showing it; Loaded binds that list to the grid. Each context-menu action rewrites the
 * Order of every entry in place and rebinds the grid. Save closes with DialogResult true, and the
 * caller then reads the same edited objects back through GetMenus; this window sends nothing
 * itself.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Input;

using ZalsaRix.Controls;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Site.Menu
{
    public partial class WindowOrder : Window
    {
        /// <summary>
        /// The grid, the renumbering handlers and GetMenus all share this one list, and its entries
        /// are changed in place.
        /// </summary>
        private List<MenuOrderEntity> listMenu;

        public WindowOrder()
        {
            InitializeComponent();

            listMenu = new List<MenuOrderEntity>();
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("MenuOrder");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            SetItemsSource();
        }

        private void SetItemsSource() // for reset datagrid
        {
            // ItemsSource is cleared before Items.Clear because WPF throws if Items is changed
            // while an ItemsSource is set. Binding the same list again makes the grid re-read the
            // Order values, since a List raises no change notifications.
            datagridOrder.ItemsSource = null;
            datagridOrder.Items.Clear();

            datagridOrder.ItemsSource = listMenu;
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            // An empty list makes Save do nothing, and the window stays open.
            if (listMenu.Count > 0)
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        public void SetMenu(MenuOrderEntity menu)
        {
            // Entries are appended without a duplicate check. Entries added after Loaded only
            // appear once the grid is rebound.
            listMenu.Add(menu);
        }

        /// <summary>
        /// Returns the live list, so the in-place order changes made here are what the caller saves.
        /// </summary>
        public List<MenuOrderEntity> GetMenus()
        {
            return listMenu;
        }

        // orders menu ***************************************

        private void orders_Click(object sender, RoutedEventArgs e)
        {
            // The actions menu comes from the window resources and opens just below labelOrders.
            ContextMenu c = (ContextMenu)this.Resources["contextmenuOrders"];
            c.Placement = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            c.PlacementTarget = labelOrders;
            c.IsOpen = true;
        }

        /// <summary>
        /// Every renumbering action below writes the menus' Order; their IDs stay as they are.
        /// </summary>
        private void order0_click(object sender, RoutedEventArgs e)
        {
            foreach (MenuOrderEntity menu in listMenu)
            {
                // Every entry gets the same order, 0, so their relative order is lost.
                menu.Order = 0;
            }
            SetItemsSource();

            MessageBox.Show("Orders is setted, press Save button for save orders.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void orderend_click(object sender, RoutedEventArgs e)
        {
            foreach (MenuOrderEntity menu in listMenu)
            {
                // Every entry gets the same order, 32767, so their relative order is lost here as
                // well.
                menu.Order = 32767;
            }
            SetItemsSource();

            MessageBox.Show("Orders is setted, press Save button for save orders.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void orderasc_click(object sender, RoutedEventArgs e)
        {
            // The LINQ sort is stable and runs lazily while the loop below rewrites the orders. For
            // example, orders 5, 2, 9 become 1, 0, 2, i.e. consecutive from 0 in ascending order.
            var listSorted = from menu in listMenu
                             orderby menu.Order
                             select menu;
            // Numbering starts at 0, so n menus get the orders 0 to n - 1.
            uint order = 0;
            foreach (MenuOrderEntity menu in listSorted)
            {
                menu.Order = order;
                order++;
            }
            SetItemsSource();

            MessageBox.Show("Orders is setted, press Save button for save orders.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void orderdesc_click(object sender, RoutedEventArgs e)
        {
            // Same as ascending but reversed: the highest current order gets 0. For example,
            // orders 5, 2, 9 become 1, 2, 0.
            var listSorted = from menu in listMenu
                             orderby menu.Order descending
                             select menu;
            uint order = 0;
            foreach (MenuOrderEntity menu in listSorted)
            {
                menu.Order = order;
                order++;
            }
            SetItemsSource();

            MessageBox.Show("Orders is setted, press Save button for save orders.", "", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
    }
}
