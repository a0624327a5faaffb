/*
 * A modal dialog that lets the user pick a post from the embedded post list and returns it to the
 * caller. Callers use the static GetPost overloads, which store a preselection id or name before
 * showing the dialog. postlist_LoadPostCompleted then applies that stored choice to the list. The
 * Select button closes the dialog with a true result only when a post is selected, so GetPost
 * returns that post, or null otherwise.
 */
namespace DynamixAdmin.Windows {
    
    
    /// <summary>
    /// WindowPostList
    /// </summary>
    public partial class WindowPostList : System.Windows.Window {
        
        /// <summary>
        /// Preselection id, 0 by default; it is applied only when no name is stored.
        /// </summary>
        private uint selectedid;
        private string selectedname;
        
        public WindowPostList() {
            this.InitializeComponent();
            
            this.selectedid = 0;
            this.selectedname = "";
        }
        
        public WindowPostList(string prompt) : 
                this() {
            this.labelPrompt.Content = prompt;
        }
        
        private void Window_Loaded(object sender, System.Windows.RoutedEventArgs e) {
            this.postlist.Owner = this;
            this.postlist.LoadPosts();
        }
        
        public static DynamixAdmin.Kernel.Entity.PostItemEntity GetPost(System.Windows.Window owner, uint postid=0, string prompt="") {
            WindowPostList wnd = new WindowPostList(prompt);
            wnd.SelectPost(postid);
            wnd.Owner= owner;
            // ShowDialog returns bool?, and a null result counts as cancel, so closing the dialog
            // without Select yields null.
            if (wnd.ShowDialog() ?? false) {
                return wnd.GetSelectedPost();
            }
            return null;
        }
        
        public static DynamixAdmin.Kernel.Entity.PostItemEntity GetPost(System.Windows.Window owner, string postname = "", string prompt="") {
            // A blank or whitespace-only name falls back to the id overload with id 0.
            if (string.IsNullOrWhiteSpace(postname)) {
                return GetPost(owner, 0, prompt);
            }
            WindowPostList wnd = new WindowPostList(prompt);
            wnd.SelectPost(postname);
            wnd.Owner = owner;
            if (wnd.ShowDialog() ?? false) {
                return wnd.GetSelectedPost();
            }
            return null;
        }
        
        private void buttonSelect_Click(object sender, System.Windows.RoutedEventArgs e) {
            // The dialog stays open until a post is selected, so a true DialogResult means the
            // list held a selection when the dialog closed.
            if (postlist.GetSelectedPost() == null) {
                System.Windows.MessageBox.Show("Please select a post.", "", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Exclamation);
            } else {
                DialogResult= true;
                Close();
            }
        }
        
        private void postlist_LoadPostCompleted() {
            // A stored name takes priority, so if both SelectPost overloads were called, the id is
            // ignored.
            if (!string.IsNullOrWhiteSpace(this.selectedname)) {
                this.postlist.SelectPost(this.selectedname);
                return;
            }
            postlist.SelectPost(this.selectedid);
        }
        
        /// <summary>
        /// This only records the id. The actual selection happens later in
        /// postlist_LoadPostCompleted, so call it before the posts are loaded.
        /// </summary>
        public void SelectPost(uint postid) {
            this.selectedid = postid;
        }
        
        public void SelectPost(string postname) {
            this.selectedname = postname;
        }
        
        public DynamixAdmin.Kernel.Entity.PostItemEntity GetSelectedPost() {
            return postlist.GetSelectedPost();
        }
    }
}
