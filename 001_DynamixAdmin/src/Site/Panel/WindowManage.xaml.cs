/*
 * Shows the panels of one page, or of all pages, in a list and lets the user edit or delete the
 * selected panel. Once the page list has loaded, page 1 is selected, and that selection makes the
 * first list request. Each server call follows the same pattern: show a wait dialog, start an
 * async request, then a result callback closes the wait, reports failure, or updates
 * panelitemCollection. The callbacks index that collection with listviewPanels.SelectedIndex, so
 * they expect the list view to show its items in the same order.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Entity.Extended;
using DynamixAdmin.Library.Collections;

namespace DynamixAdmin.Site.Panel
{
    /// <summary>
    /// Interaction logic for WindowManage.xaml
    /// </summary>
    public partial class WindowManage : Window
    {
        /// <summary>
        /// Filled by PanelResult and changed in place after an edit or a delete. It is null if the
        /// resource is missing or has another type.
        /// </summary>
        private PanelItemCollection panelitemCollection;
        
        public WindowManage()
        {
            InitializeComponent();
            // This runs after InitializeComponent because the window's XAML resources only exist
            // after that call.
            panelitemCollection = this.Resources["PanelItemCollection"] as PanelItemCollection;
        }        
        
        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("PanelManage");
        }
        
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            pagelistPages.Owner = this;
            // Loading finishes in pagelistPages_LoadPageCompleted, which selects page 1.
            pagelistPages.LoadPages();
        }
        
        private void checkboxAll_Checked(object sender, RoutedEventArgs e)
        {
            // This one handler covers both checking and unchecking, so it reads the box's state
            // instead of assuming it. While the box is checked, page id 0 is requested and page
            // selection is disabled.
            if (checkboxAll.IsChecked.GetValueOrDefault() == true)
            {
                pagelistPages.IsEnabled = false;
                MakeListRequest(0);
            }
            else
            {
                pagelistPages.IsEnabled = true;
                // If a page with ID above 1 is selected, for example ID 5, calling SelectPage(1)
                // raises PageSelected, which requests page 1. With no selection, or with ID 1
                // already selected, page 1 is requested directly instead.
                PageItemEntity page = pagelistPages.GetSelectedPage();
                if (page != null && page.ID > 1)
                    pagelistPages.SelectPage(1);
                else
                    MakeListRequest(1);
            }
        }
        
        private void pagelistPages_LoadPageCompleted()
        {
            pagelistPages.SelectPage(1);
        }
        
        private void pagelistPages_PageSelected(PageItemEntity page)
        {
            MakeListRequest(page.ID);
        }

        /// <summary>
        /// Cancelling the wait dialog only closes it; the request callback can still run later.
        /// </summary>
        private void MakeListRequest(uint pageid)
        {
            App.ShowWait(this, CommunicationCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.PanelList(pageid), PanelResult);
        }
        
        private void CommunicationCanceled()
        {
            App.CloseWait(this);
        }
        
        private void CommunicationEditingCanceled()
        {
            App.CloseWait(this);
            // Brings this window back to the front after an edit load is cancelled.
            this.Activate();
        }
        
        private void PanelResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
                return;
            }
            
            // Only ID and Title are copied into the list items. The full panel is fetched again
            // when editing starts.
            panelitemCollection.Clear();
            foreach (PanelItemEntity panel in App.EntityProvider.ProvidePanelItems())
                panelitemCollection.Add(new PanelItemEntityExt{ID = panel.ID, Title = panel.Title});
            // Selects the first row when any rows exist, so Edit and Delete have a target. An
            // empty result leaves nothing selected.
            if (listviewPanels.HasItems)
                listviewPanels.SelectedIndex = 0;
        }
        
        private PanelItemEntityExt GetSelectedPanelItem()
        {
            return listviewPanels.SelectedItem as PanelItemEntityExt;
        }
        
        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            PanelItemEntityExt targetitem = GetSelectedPanelItem();
            if (targetitem == null)
            {
                MessageBox.Show("Please select a panel.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            
            App.ShowWait(this, CommunicationEditingCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.PanelView(targetitem.ID), PanelViewResult);
        }
        
        private void listviewPanels_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click takes the same path as the Edit button, including the warning when no
            // panel is selected.
            buttonEdit.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
        }

        private void PanelViewResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
                return;
            }
            
            PanelEntity panel = App.EntityProvider.ProvidePanel();
            WindowPanel panelWindow = new WindowPanel(WindowPanel.PanelModes.Edit);
            // The edit window receives the page list and a copy of every field of the fetched
            // panel. Its PanelPageID is compared with panel.PageID once the dialog closes.
            panelWindow.ListPages = pagelistPages.GetPagesList();
            panelWindow.PanelID = panel.ID;
            panelWindow.PanelPageID = panel.PageID;
            panelWindow.PanelGroup = panel.PanelGroup;
            panelWindow.PanelTitle = panel.Title;
            panelWindow.PanelText = panel.TextContent;
            panelWindow.PanelShowOnSubpages = panel.ShowOnSubpages;
            panelWindow.PanelShowGlobal = panel.ShowGlobal;
            panelWindow.PanelStyleClass = panel.StyleClass;
            panelWindow.Owner = this;
            
            if (panelWindow.ShowDialog() == true)
            {
                // A panel moved to another page no longer belongs in the list for the page being
                // shown, so its row is removed; the all-pages list keeps it. Otherwise only the
                // title is refreshed in place. Both branches assume the selected row is still the
                // edited panel.
                if (panelWindow.PanelPageID != panel.PageID && checkboxAll.IsChecked != true)
                    panelitemCollection.RemoveAt(listviewPanels.SelectedIndex);
                else
                {
                    PanelItemEntityExt selitem = GetSelectedPanelItem();
                    // The title is changed on the item object itself. The row is not replaced.
                    selitem.Title = panelWindow.PanelTitle;
                }
            }
        }

        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            PanelItemEntityExt targetitem = GetSelectedPanelItem();
            if (targetitem == null)
            {
                MessageBox.Show("Please select a panel.", "", MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            
            if (MessageBox.Show("Do you want to delete `" + targetitem.Title + "` panel?", "Delete panel",
                MessageBoxButton.YesNo, MessageBoxImage.Warning) != MessageBoxResult.Yes)
                    return;
            
            App.ShowWait(this, CommunicationCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.PanelDelete(targetitem.ID), DeleteResult);
        }
        
        private void DeleteResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
                return;
            }
            
            // The row to remove is found by the current selection, which is expected to be the
            // same one that was selected when the delete was requested.
            panelitemCollection.RemoveAt(listviewPanels.SelectedIndex);
            MessageBox.Show("Panel deleted successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
    };
}
