/*
 * Shows the site's menus as a two-level tree and lets the user edit, delete or reorder them. On
 * load, a menu-list request runs behind a wait overlay. Its callback reads the menus from
 * App.EntityProvider and files each one under one of five bold group nodes. Group nodes carry a
 * null Tag and menu nodes carry their MenuEntity, and that difference is how every button tells a
 * group from a menu. Edit opens WindowMenu, delete and ordering send their own asynchronous
 * requests, and each request callback closes the wait overlay before acting on its status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Site.Menu
{
    /// <summary>
    /// Interaction logic for WindowManage.xaml
    /// </summary>
    public partial class WindowManage : Window
    {
        public WindowManage()
        {
            this.InitializeComponent();
        }

        private void Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("MenuManage");
        }

        /// <summary>
        /// The wait overlay is shown before the request starts. Its cancel handler closes the whole
        /// window, because the tree cannot be filled without the list.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            App.ShowWait(this, CommunicationCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.MenuList(), MenuResult);
            treeviewMenu.Focus();
        }

        /// <summary>
        /// Cancel handler for loading the list. Besides hiding the overlay it closes the window, so
        /// cancelling the reload that follows a group change in edit also closes it.
        /// </summary>
        private void CommunicationCanceled()
        {
            App.CloseWait(this);
            this.Close();
        }

        /// <summary>
        /// Cancel handler for the delete and ordering requests. Only the overlay goes away; the
        /// window and the tree stay as they are.
        /// </summary>
        private void CommunicationMenuCanceled()
        {
            App.CloseWait(this);
        }

        /// <summary>
        /// Runs when the list request finishes. On failure the error is shown and the window
        /// closes. On success the menus are sorted into group nodes by MenuGroup; a menu whose
        /// group is outside 1 to 5 matches no case and is left out of the tree.
        /// </summary>
        private void MenuResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
                this.Close();
            }
            else
            {
                // Group nodes keep a null Tag, which the edit, delete and order handlers use to
                // tell them from menu nodes. The bottom margin of 10 spaces the groups apart.
                TreeViewItem groupOne = new TreeViewItem();
                groupOne.Header = "Menu Group 1";
                groupOne.FontWeight = FontWeights.Bold;
                groupOne.Margin = new Thickness(groupOne.Margin.Left, groupOne.Margin.Top, groupOne.Margin.Right, 10);
                groupOne.Padding = new Thickness(5);
                groupOne.Tag = null;

                TreeViewItem groupTwo = new TreeViewItem();
                groupTwo.Header = "Menu Group 2";
                groupTwo.FontWeight = FontWeights.Bold;
                groupTwo.Margin = new Thickness(groupTwo.Margin.Left, groupTwo.Margin.Top, groupTwo.Margin.Right, 10);
                groupTwo.Padding = new Thickness(5);
                groupTwo.Tag = null;

                TreeViewItem groupThree = new TreeViewItem();
                groupThree.Header = "Menu Group 3";
                groupThree.FontWeight = FontWeights.Bold;
                groupThree.Margin = new Thickness(groupThree.Margin.Left, groupThree.Margin.Top, groupThree.Margin.Right, 10);
                groupThree.Padding = new Thickness(5);
                groupThree.Tag = null;

                TreeViewItem groupFour = new TreeViewItem();
                groupFour.Header = "Menu Group 4";
                groupFour.FontWeight = FontWeights.Bold;
                groupFour.Margin = new Thickness(groupFour.Margin.Left, groupFour.Margin.Top, groupFour.Margin.Right, 10);
                groupFour.Padding = new Thickness(5);
                groupFour.Tag = null;

                TreeViewItem groupFive = new TreeViewItem();
                groupFive.Header = "Menu Group 5";
                groupFive.FontWeight = FontWeights.Bold;
                groupFive.Margin = new Thickness(groupFive.Margin.Left, groupFive.Margin.Top, groupFive.Margin.Right, 10);
                groupFive.Padding = new Thickness(5);
                groupFive.Tag = null;

                foreach (MenuEntity menu in App.EntityProvider.ProvideMenus())
                {
                    // Menu nodes set their weight back to normal against the bold group header.
                    // They hold the MenuEntity in Tag for later edit, delete and ordering.
                    TreeViewItem item = new TreeViewItem();
                    item.Header = menu.Title;
                    item.FontFamily = new FontFamily("Arial");
                    item.FontWeight = FontWeights.Normal;
                    item.FontSize = 14;
                    item.Padding = new Thickness(5);
                    item.Tag = menu;
                    switch (menu.MenuGroup)
                    {
                        case 1: groupOne.Items.Add(item); break;
                        case 2: groupTwo.Items.Add(item); break;
                        case 3: groupThree.Items.Add(item); break;
                        case 4: groupFour.Items.Add(item); break;
                        case 5: groupFive.Items.Add(item); break;
                    }
                }


                // Only groups that received menus are added, always in the order 1 to 5, and each
                // is expanded. With no menus at all the tree stays empty; for example, menus in
                // groups 2 and 4 give a tree with just those two headers.
                if (groupOne.Items.Count > 0)
                {
                    treeviewMenu.Items.Add(groupOne);
                    groupOne.IsExpanded = true;
                }
                if (groupTwo.Items.Count > 0)
                {
                    treeviewMenu.Items.Add(groupTwo);
                    groupTwo.IsExpanded = true;
                }
                if (groupThree.Items.Count > 0)
                {
                    treeviewMenu.Items.Add(groupThree);
                    groupThree.IsExpanded = true;
                }
                if (groupFour.Items.Count > 0)
                {
                    treeviewMenu.Items.Add(groupFour);
                    groupFour.IsExpanded = true;
                }
                if (groupFive.Items.Count > 0)
                {
                    treeviewMenu.Items.Add(groupFive);
                    groupFive.IsExpanded = true;
                }
            }
        }

        /// <summary>
        /// Needs a menu node selected. A group node has a null Tag and gets the same warning as no
        /// selection.
        /// </summary>
        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            if (treeviewMenu.SelectedItem == null)
            {
                MessageBox.Show("Please select a menu.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            TreeViewItem item = treeviewMenu.SelectedItem as TreeViewItem;
            if (item.Tag == null)
            {
                MessageBox.Show("Please select a menu.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            MenuEntity menu = (MenuEntity)item.Tag;
            // The dialog is filled from the MenuEntity stored on the node, which after an earlier
            // edit holds the edited values.
            WindowMenu windowMenu = new WindowMenu(WindowMenu.MenuModes.Edit);
            windowMenu.MenuID = menu.ID;
            windowMenu.MenuGroup = menu.MenuGroup;
            windowMenu.MenuTitle = menu.Title;
            windowMenu.MenuAltText = menu.AltText;
            windowMenu.MenuIsExternal = menu.IsExternal;
            windowMenu.MenuPageURL = menu.PageURL;
            windowMenu.MenuOrder = menu.Ordering;
            windowMenu.MenuPublished = menu.Published;
            windowMenu.Owner = this;
            if (windowMenu.ShowDialog() == true)
            {
                // The node's Tag and Header are replaced with the edited values. Later edits,
                // deletes and ordering then read these values instead of the ones from the first
                // load. A menu moved to another group belongs under that group's node, so the tree
                // is loaded again.
                MenuEntity editMenu = App.EntityProvider.CreateMenu(windowMenu.MenuID, windowMenu.MenuGroup, windowMenu.MenuTitle, windowMenu.MenuAltText, windowMenu.MenuPageURL, windowMenu.MenuOrder, windowMenu.MenuPublished, windowMenu.MenuIsExternal);
                item.Tag = editMenu;
                item.Header = editMenu.Title;
                // Compared with the group the node had before this edit. If the group is
                // unchanged, the node stays where it is and the tree is not reloaded.
                if (editMenu.MenuGroup != menu.MenuGroup)
                {
                    treeviewMenu.Items.Clear();
                    App.ShowWait(this, CommunicationCanceled);
                    App.Communication.PerformAsyncRequest(RequestProvider.MenuList(), MenuResult);
                }
            }
        }

        /// <summary>
        /// Double-clicking a menu node goes through the edit button's Click, so it uses the same
        /// checks and dialog. A double-click on a group node or on empty space does nothing.
        /// </summary>
        private void treeviewMenu_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            TreeViewItem item = treeviewMenu.SelectedItem as TreeViewItem;
            if (item != null && item.Tag != null) buttonEdit.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            if (treeviewMenu.SelectedItem == null)
            {
                MessageBox.Show("Please select a menu.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            TreeViewItem item = treeviewMenu.SelectedItem as TreeViewItem;
            if (item.Tag == null)
            {
                MessageBox.Show("Please select a menu.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            // Deletion asks for confirmation using the menu title; the request carries only the
            // menu ID.
            if (MessageBox.Show("Do you want to delete `" + ((MenuEntity)item.Tag).Title + "` menu?", "Delete menu", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                App.ShowWait(this, CommunicationMenuCanceled);
                App.Communication.PerformAsyncRequest(RequestProvider.MenuDelete(((MenuEntity)item.Tag).ID), DeleteResult);
            }
        }

        /// <summary>
        /// On success, the node removed is whatever is selected when the reply arrives, found by
        /// scanning the group headers. The group header itself stays, even if it becomes empty.
        /// </summary>
        private void DeleteResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
            }
            else
            {
                foreach (TreeViewItem header in treeviewMenu.Items)
                {
                    if (header.Items.Contains(treeviewMenu.SelectedItem))
                    {
                        header.Items.Remove(treeviewMenu.SelectedItem);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike edit and delete, ordering needs a group node (null Tag) that holds at least one
        /// menu.
        /// </summary>
        private void buttonOrder_Click(object sender, RoutedEventArgs e)
        {
            if (treeviewMenu.SelectedItem == null)
            {
                MessageBox.Show("Please select a menu group.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            TreeViewItem item = treeviewMenu.SelectedItem as TreeViewItem;
            if (item.Tag != null)
            {
                MessageBox.Show("Please select a menu group.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (item.Items.Count == 0)
            {
                MessageBox.Show("Selected menu group hasn't menu.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            WindowOrder windowOrder = new WindowOrder();
            // Every child of a group node is a menu node built in MenuResult, so each Tag casts to
            // MenuEntity. Each menu's ID, title and current Ordering are handed to WindowOrder.
            foreach (TreeViewItem menu in item.Items)
            {
                MenuEntity menuEntity = (MenuEntity)menu.Tag;
                MenuOrderEntity menuOrder = new MenuOrderEntity();
                menuOrder.ID = menuEntity.ID;
                menuOrder.Title = menuEntity.Title;
                menuOrder.Order = menuEntity.Ordering;
                windowOrder.SetMenu(menuOrder);
            }
            windowOrder.Owner = this;
            // The new order, taken from windowOrder.GetMenus(), is sent only when the order dialog
            // is confirmed.
            if (windowOrder.ShowDialog() == true)
            {
                App.ShowWait(this, CommunicationMenuCanceled);
                App.Communication.PerformAsyncRequest(RequestProvider.MenuOrdering(windowOrder.GetMenus()), MenuOrderingResult);
            }
        }

        /// <summary>
        /// On success this window closes with DialogResult true and the tree is not reloaded. On
        /// failure the error is shown and the window stays open.
        /// </summary>
        private void MenuOrderingResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
            }
            else
            {
                MessageBox.Show("Ordering menus saved successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
                this.DialogResult = true;
                this.Close();
            }
        }
    }
}
