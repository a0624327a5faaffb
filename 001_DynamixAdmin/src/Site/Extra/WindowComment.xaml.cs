/*
 * Shows the comments of one page and deletes those the user checks. Loading the window fills the
 * page list, and page 1 is selected once it has loaded. Each page selection or refresh sends an
 * asynchronous list request behind a wait dialog. The result rebuilds the shared comment
 * collection, and the grid's selection fills the detail text boxes. Delete gathers the checked
 * IDs, asks for confirmation and sends a delete request. On success the same checked items are
 * removed locally rather than reloaded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Entity.Extended;
using DynamixAdmin.Library.Collections;

namespace DynamixAdmin.Site.Extra
{
    /// <summary>
    /// Interaction logic for WindowComment.xaml
    /// </summary>
    public partial class WindowComment : Window
    {
        /// <summary>
        /// Taken from the window's XAML resources, refilled on every list result and pruned after
        /// each successful delete.
        /// </summary>
        private CommentCollection commentCollection;

        public WindowComment()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the resources exist only after it runs; the
            // explicit cast throws if the resource has another type.
            commentCollection = ( CommentCollection )Resources[ "CommentCollection" ];
        }

        private void Help_Executed( object sender, ExecutedRoutedEventArgs e )
        {
            App.DisplayHelp( "Comment" );
        }

        private void Window_Loaded( object sender, RoutedEventArgs e )
        {
            // The page list gets this window as owner before it starts loading pages.
            pagelistPages.Owner = this;
            pagelistPages.LoadPages();
        }

        private void listviewPanels_LoadPageCompleted()
        {
            // Selects page 1 after the page list finishes loading, so a page is chosen without
            // user action.
            pagelistPages.SelectPage( 1 );
        }

        private void listviewPanels_PageSelected( PageItemEntity page )
        {
            MakeListRequest( page.ID );
        }

        private void MakeListRequest( uint pageid )
        {
            // Cancelling only closes the wait dialog, while CommentResult closes it when the reply
            // arrives.
            App.ShowWait( this, CommunicationCanceled );
            App.Communication.PerformAsyncRequest( RequestProvider.CommentList( pageid ), CommentResult );
        }

        private void CommunicationCanceled()
        {
            App.CloseWait( this );
        }

        /// <summary>
        /// Status false shows an error and leaves the old rows in place. Otherwise each provided
        /// comment is wrapped in a CommentEntityExt and added to the collection.
        /// </summary>
        private void CommentResult( Boolean status )
        {
            App.CloseWait( this );

            if( !status )
            {
                App.DisplayError( this );
            }
            else
            {
                commentCollection.Clear();

                foreach( CommentEntity comment in App.EntityProvider.ProvideComments() )
                {
                    commentCollection.Add( new CommentEntityExt( comment ) );
                }

                // Selecting row 0 raises SelectionChanged, which fills the details. An empty list
                // raises nothing that would, so the fields are blanked by hand.
                if( commentCollection.Count > 0 )
                {
                    datagridComments.SelectedIndex = 0;
                }
                else
                {
                    textboxID.Text      = String.Empty;
                    textboxName.Text    = String.Empty;
                    textboxEmail.Text   = String.Empty;
                    textboxSubject.Text = String.Empty;
                    textboxMessage.Text = String.Empty;
                    textboxDate.Text    = String.Empty;
                }
            }
        }

        private void buttonRefresh_Click( object sender, RoutedEventArgs e )
        {
            MakeListRequest( pagelistPages.GetSelectedPage().ID );
        }

        private void datagridComments_SelectionChanged( object sender, System.Windows.Controls.SelectionChangedEventArgs e )
        {
            // The `as` cast gives null when no row is selected, for example after Clear, and the
            // fields then keep their old text.
            CommentEntity comment = datagridComments.SelectedItem as CommentEntityExt;

            if( comment != null )
            {
                textboxID.Text      = comment.ID.ToString();
                textboxName.Text    = comment.NamePerson;
                textboxEmail.Text   = comment.Email;
                textboxSubject.Text = comment.Subject;
                textboxMessage.Text = comment.Message;
                textboxDate.Text    = comment.CreatedDate;
            }
        }

        private void buttonDeleteAll_Click( object sender, RoutedEventArgs e )
        {
            // Checks every row, then raises Click on the delete button so the same confirmation
            // path runs. Answering No leaves all rows checked.
            foreach( CommentEntityExt comment in datagridComments.Items )
            {
                comment.IsChecked = true;
            }

            buttonDelete.RaiseEvent( new RoutedEventArgs( System.Windows.Controls.Primitives.ButtonBase.ClickEvent ) );
        }

        private void buttonDelete_Click( object sender, RoutedEventArgs e )
        {
            // Collected IDs are 64-bit. With no checked rows the user is warned and no request is
            // sent.
            var commentList = new List<UInt64>();

            foreach( CommentEntityExt comment in datagridComments.Items )
            {
                if( comment.IsChecked )
                    commentList.Add( comment.ID );
            }

            if( commentList.Count == 0 )
            {
                MessageBox.Show( "To delete comments please check selected comments.", "Unchecked comments", MessageBoxButton.OK, MessageBoxImage.Warning );
                datagridComments.Focus();
            }
            else
            {
                // The delete request is sent only on Yes.
                if( MessageBox.Show( "Do you want to delete checked comments?", "Delete comments", MessageBoxButton.YesNo, MessageBoxImage.Warning ) == MessageBoxResult.Yes )
                {
                    App.ShowWait( this, CommunicationCanceled );
                    App.Communication.PerformAsyncRequest( RequestProvider.CommentDelete( commentList ), CommentDeleteResult );
                }
            }
        }

        private void CommentDeleteResult( Boolean status )
        {
            App.CloseWait( this );

            if( !status )
            {
                App.DisplayError( this );
            }
            else
            {
                // For example, with 5 rows of which 5 are checked, Clear empties the collection in
                // one step. With 2 of 5 checked, the else branch runs.
                if( commentCollection.Count( comment =>  comment.IsChecked ) == commentCollection.Count )
                    commentCollection.Clear();
                else
                {
                    IEnumerable<CommentEntityExt> remove = commentCollection.Where( comment => comment.IsChecked );

                    // ToList copies the lazy Where result first, because removing items while
                    // enumerating the live collection would throw. With 2 of 5 checked, 3 rows
                    // remain.
                    foreach( CommentEntityExt comment in remove.ToList() )
                        commentCollection.Remove( comment );
                }

                // A deleted comment that was shown leaves no selection, so its details are blanked
                // as on refresh.
                if( datagridComments.SelectedItem == null )
                {
                    textboxID.Text      = String.Empty;
                    textboxName.Text    = String.Empty;
                    textboxEmail.Text   = String.Empty;
                    textboxSubject.Text = String.Empty;
                    textboxMessage.Text = String.Empty;
                    textboxDate.Text    = String.Empty;
                }

                // Shown only after a successful delete, once the local list matches the server.
                MessageBox.Show( "Comments deleted successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Information );
            }
        }
    }
}
