/*
 * Shows the site's pages in a list and lets the user edit, open in a browser or delete the
 * selected one. Each action shows a wait dialog, starts an asynchronous request through
 * App.Communication, and passes a callback that closes the wait dialog, checks the status and
 * reads the server's data from App.EntityProvider. The page list lives in pageitemCollection, a
 * window resource filled after loading. The edit and delete callbacks act on whatever list item is
 * selected when they run, not on a stored page reference.
 */
using System;
using System.Windows;
using DynamixAdmin.Library.Collections;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Entity.Extended;

namespace DynamixAdmin.Site.Page
{
    public partial class WindowManage : Window
    {
        private PageItemCollection pageitemCollection;

        public WindowManage()
        {
            InitializeComponent();

            // This must follow InitializeComponent, which creates the window's resources. The cast
            // throws if the resource is missing or of another type.
            this.pageitemCollection = (PageItemCollection)this.Resources["PageItemCollection"];
        }

        private void Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("PageManage");
        }

        // Load page list
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Cancelling this first load closes the whole window, because there is no list to work
            // with.
            App.ShowWait(this, CommunicationCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.PageList(), PageResult);
            this.listviewPages.Focus();
        }

        private void CommunicationCanceled()
        {
            App.CloseWait(this);

            this.Close();
        }

        /// <summary>
        /// Edit and delete requests use this cancel path, which keeps the window and its list open.
        /// </summary>
        private void CommunicationEditingCanceled()
        {
            App.CloseWait(this);

            this.Activate();
        }

        // get all page entries
        private void PageResult(bool status)
        {
            App.CloseWait(this);

            // If the page list fails to load, the error is shown and the window closes.
            if (status == false)
            {
                App.DisplayError(this);

                this.Close();
            }
            else
            {
                foreach (PageItemEntity page in App.EntityProvider.ProvidePageItems())
                {
                    // Each entity is copied into a PageItemEntityExt so that later edits can be
                    // written back into these list entries.
                    this.pageitemCollection.Add(new PageItemEntityExt() { ID = page.ID, ParentID = page.ParentID, Name = page.Name, Title = page.Title });
                }

                if (this.listviewPages.Items.Count > 0)
                {
                    // Selecting the first page gives Edit, View and Delete a target without a
                    // click.
                    this.listviewPages.SelectedIndex = 0;
                }
            }
        }



        // get selected listview item
        private PageItemEntityExt GetSelectedPageItem()
        {
            // Returns null when nothing is selected, or when the selected item is not a
            // PageItemEntityExt. Callers show a warning in that case.
            return this.listviewPages.SelectedItem as PageItemEntityExt;
        }

        //
        // Manage page buttons
        //
        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            PageItemEntityExt page = GetSelectedPageItem();

            if (page == null)
            {
                MessageBox.Show("Please select a page.", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                App.ShowWait(this, CommunicationEditingCanceled);
                App.Communication.PerformAsyncRequest(RequestProvider.PageView(page.ID), PageViewResult);
            }
        }

        private void listviewPages_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // A double click raises Edit's Click event, so it follows the same null check and
            // request path.
            this.buttonEdit.RaiseEvent(new RoutedEventArgs(System.Windows.Controls.Primitives.ButtonBase.ClickEvent));   
        }

        private void PageViewResult(bool status)
        {
            App.CloseWait(this);

            if (status == false)
            {
                App.DisplayError(this);
            }
            else
            {
                WindowPage window = new WindowPage(WindowPage.PageModes.Edit);

                // Reads the page that the PageView request just fetched.
                PageEntity page = App.EntityProvider.ProvidePage();

                window.PageID = page.ID;
                window.PageParentID = page.ParentID;
                window.PageName = page.Name;
                window.PageTitle = page.Title;
                window.PageDescription = page.Description;
                window.PageText = page.TextContent;
                window.PageCreateDate = page.CreatedDate;
                window.PageModifyDate = page.ModifiedDate;
                // The invariant culture keeps the counter's digits independent of the user's
                // locale.
                window.PageCounter = page.Counter.ToString(System.Globalization.CultureInfo.InvariantCulture);
                window.PagePublished = page.Published;
                window.PageAllowCommenting = page.AllowCommenting;
                window.PageShowComments = page.ShowComments;
                window.PageShowSubpages = page.ShowSubpages;
                window.PageShowTitle = page.ShowTitle;
                window.PageShowDescription = page.ShowDescription;
                window.PageShowDate = page.ShowDate;
                window.PageShowAuthor = page.ShowAuthor;
                window.PageAuthor = page.Author;
                window.PageMetaDescription = page.MetaDescription;
                window.PageMetaKeywords = page.MetaKeywords;
                window.PageStyleClass = page.StyleClass;

                window.Owner = this;

                // Only when the dialog returns true are name, parent and title copied back, as
                // those are the fields the list entry holds. The selected item is read again after
                // the dialog closes, so it must still be the edited page.
                if (window.ShowDialog() == true)
                {
                    PageItemEntityExt pageItem = GetSelectedPageItem();

                    pageItem.Name = window.PageName;
                    pageItem.ParentID = window.PageParentID;
                    pageItem.Title = window.PageTitle;
                }
            }
        }

        // View page 
        private void buttonView_Click(object sender, RoutedEventArgs e)
        {
            PageItemEntityExt page = GetSelectedPageItem();

            if (page == null)
            {
                MessageBox.Show("Please select a page.", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                // Builds a URL from the active site's address and platform, with the query "page="
                // plus the page name as it stands, and opens it in the browser.
                App.NavigateToWeb(Core.CreateSiteUrl(App.SiteManagement.ActiveSite.Url, App.SiteManagement.ActiveSite.Platform, "page=" + page.Name).AbsoluteUri);
            }
        }


        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            PageItemEntityExt page = GetSelectedPageItem();

            if (page == null)
            {
                MessageBox.Show("Please select a page.", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
            else
            {
                // The page with ID 1 is treated as the home page and cannot be deleted.
                if (page.ID == 1)
                {
                    MessageBox.Show("Can't remove home page.", "illegal remove", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
                else
                {
                    if (MessageBox.Show(string.Format("Do you want to delete `{0}` page?{1}Deleting a page cause delete page comments and page panels.", page.Title, Environment.NewLine), "Delete page", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    {
                        App.ShowWait(this, CommunicationEditingCanceled);
                        App.Communication.PerformAsyncRequest(RequestProvider.PageDelete(page.ID), PageDeleteResult);
                    }
                }
            }
        }

        private void PageDeleteResult(bool status)
        {
            App.CloseWait(this);

            if (status == false)
            {
                App.DisplayError(this);
            }
            else
            {
                // The item is removed by the current selection index, not by ID, so the selection
                // must still point at the deleted page.
                this.pageitemCollection.RemoveAt(this.listviewPages.SelectedIndex);

                MessageBox.Show("Page deleted successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
    }
}
