/*
 * Lists a site's posts and lets the user edit, view or delete the selected one. On load it
 * requests the post list and copies each post's ID, name and title into the bound collection. Edit
 * fetches the full post and opens WindowPost as an owned dialog, then updates the row if the
 * dialog returns true. View opens the post's page in the browser by its name, and Delete asks for
 * confirmation before sending the request and then removes the row. Cancelling the initial load
 * closes the window, while cancelling the other requests only returns to it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Library.Collections;
using DynamixAdmin.Kernel.Entity.Extended;
using System.Globalization;

namespace DynamixAdmin.Site.Post
{
    /// <summary>
    /// Interaction logic for WindowManage.xaml
    /// </summary>
    public partial class WindowManage : Window
    {
        /// <summary>
        /// Taken from the window's resources after InitializeComponent. It holds PostItemEntityExt
        /// rows, which GetSelectedPostItem relies on.
        /// </summary>
        PostItemCollection postitemCollection;

        public WindowManage()
        {
            InitializeComponent();

            postitemCollection = (PostItemCollection)this.Resources["PostItemCollection"];
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("PostManage");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            App.ShowWait(this, CommunicationCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.PostList(), PostResult);
            listviewPosts.Focus();
        }

        private void CommunicationCanceled()
        {
            App.CloseWait(this);
            this.Close();
        }

        private void CommunicationEditingCanceled()
        {
            App.CloseWait(this);
            this.Activate();
        }

        /// <summary>
        /// A failure closes the window, since there is nothing to manage. On success each entity is
        /// copied into a PostItemEntityExt, and the first row, if there is one, is selected so the
        /// buttons have a target at once.
        /// </summary>
        private void PostResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
                this.Close();
            }
            else
            {
                foreach (PostItemEntity entity in App.EntityProvider.ProvidePostItems())
                    postitemCollection.Add(new PostItemEntityExt { ID = entity.ID, Name = entity.Name, Title = entity.Title });
                if (listviewPosts.Items.Count > 0)
                    listviewPosts.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Returns null when nothing is selected or the selected item is not a PostItemEntityExt.
        /// Each button checks for null before acting.
        /// </summary>
        private PostItemEntityExt GetSelectedPostItem()
        {
            return listviewPosts.SelectedItem as PostItemEntityExt;
        }

        private void buttonEdit_Click(object sender, RoutedEventArgs e)
        {
            var selectedPost = GetSelectedPostItem();
            if (selectedPost == null)
            {
                MessageBox.Show("Please select a post.", String.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            App.ShowWait(this, CommunicationEditingCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.PostView(selectedPost.ID), PostViewResult);
        }

        private void listviewPosts_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Sends a double-click through the Edit button's Click handler, so the same
            // no-selection check and request apply.
            this.buttonEdit.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));
        }

        /// <summary>
        /// Completion for the post view request. On success the post from the reply fills a new
        /// edit-mode WindowPost, with the counter turned into text using the invariant culture.
        /// </summary>
        private void PostViewResult(bool status)
        {        
            App.CloseWait(this);

            if (!status)
            {
                App.DisplayError(this);
            }
            else
            {
                var changePostWindow = new WindowPost(WindowPost.PostModes.Edit);
                var post = App.EntityProvider.ProvidePost();
                changePostWindow.PostID = post.ID;
                changePostWindow.PostName = post.Name;
                changePostWindow.PostTitle = post.Title;
                changePostWindow.PostText = post.TextContent;
                changePostWindow.PostCreateDate = post.CreatedDate;
                changePostWindow.PostModifyDate = post.ModifiedDate;
                changePostWindow.PostCounter = post.Counter.ToString(CultureInfo.InvariantCulture);
                changePostWindow.PostPublished = post.Published;
                changePostWindow.PostShowAuthor = post.ShowAuthor;
                changePostWindow.PostAuthor = post.Author;
                changePostWindow.PostMetaDescription = post.MetaDescription;
                changePostWindow.PostMetaKeywords = post.MetaKeywords;
                changePostWindow.PostStyleClass = post.StyleClass;
                // Setting Owner ties the dialog to this window, and ShowDialog blocks until the
                // dialog closes.
                changePostWindow.Owner = this;
                if (changePostWindow.ShowDialog() == true)
                {
                    // Change list view
                    var selectedPost = GetSelectedPostItem();
                    // The list shows only name and title, so only those are copied back. They go
                    // to the row selected now, which is taken to be the edited post.
                    selectedPost.Name = changePostWindow.PostName;
                    selectedPost.Title = changePostWindow.PostTitle;
                }
            }
        }

        private void buttonView_Click(object sender, RoutedEventArgs e)
        {
            var selectedPost = GetSelectedPostItem();
            if (selectedPost == null)
            {
                MessageBox.Show("Please select a post.", String.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The post is addressed by its name, not its ID.
            App.NavigateToWeb(Core.CreateSiteUrl(App.SiteManagement.ActiveSite.Url, App.SiteManagement.ActiveSite.Platform, "post=" + selectedPost.Name).AbsoluteUri);
        }

        /// <summary>
        /// Deletion needs the user's Yes on a prompt that names the post by its title; the request
        /// itself uses the ID.
        /// </summary>
        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            var selectedPost = GetSelectedPostItem();
            if (selectedPost == null)
            {
                MessageBox.Show("Please select a post.", String.Empty, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            if (MessageBox.Show(String.Format("Do you want to delete `{0}` post?", selectedPost.Title), "Delete Post", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                App.ShowWait(this, CommunicationEditingCanceled);
                App.Communication.PerformAsyncRequest(RequestProvider.PostDelete(selectedPost.ID), PostDeleteResult);
            }
        }

        private void PostDeleteResult(bool status)
        {
            App.CloseWait(this);

            if (!status)
            {
                App.DisplayError(this);
            }
            else
            {
                // Removes the row at the list view's current selection index. This assumes the
                // list shows postitemCollection in its own order and that the selection has not
                // moved since the request was sent.
                postitemCollection.RemoveAt(listviewPosts.SelectedIndex);
                MessageBox.Show("Post deleted successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
    }
}
