/*
 * Gathers a post's fields in a dialog, checks them when Save is pressed and sends them to the site
 * as one PostEntity through an asynchronous request behind a wait window. The constructor fixes
 * the mode, and the caller sets the post properties before the dialog is shown. Window_Loaded then
 * fills the dates: in Add mode both become the current time, in Edit mode only the modify date
 * does. Save stops at the first failed check and leaves the dialog open. After a sent request,
 * PostResult either shows the error and keeps the dialog, or reports success, sets DialogResult to
 * true and closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Windows;

namespace DynamixAdmin.Site.Post
{
    /// <summary>
    /// Interaction logic for WindowPost.xaml: adds a post, or edits one that the caller has
    /// filled in.
    /// </summary>
    public partial class WindowPost : Window
    {
        #region Class Components

        /// <summary>
        /// Add or Edit. It picks the captions here, the create-date default on load, and whether
        /// Save sends PostAdd or PostEdit.
        /// </summary>
        public PostModes postMode;
        /// <summary>
        /// Stays 0 unless the caller sets PostID; Save copies it into post.ID in both modes.
        /// </summary>
        private uint _postID;
        /// <summary>
        /// The post body, edited in the content window; Save refuses it while null or empty.
        /// </summary>
        private string _postText;

        /// <summary>
        /// Chosen by the constructor argument, which defaults to Add.
        /// </summary>
        public enum PostModes
        {
            Add,
            Edit
        }

        /// <summary>
        /// InitializeComponent must run first, because the caption labels it sets below are created
        /// by it.
        /// </summary>
        public WindowPost(PostModes mode = PostModes.Add)
        {
            InitializeComponent();
            postMode = mode;
            if (postMode == PostModes.Add)
            {
                this.Title = "Add Post";
                labelTitle.Content = "New Post";
                labelPrompt.Content = "Create and add new post to the site.";
            }
            else
            {
                this.Title = "Edit Post";
                labelTitle.Content = "Edit Post";
                labelPrompt.Content = "Edit post and save to the site.";
            }
            // Add mode sends this 0 as the ID; Edit mode needs the caller to set PostID after
            // construction.
            PostID = 0;
        }

        #endregion

        #region Properties

        public uint PostID
        {
            get { return _postID; }
            set { _postID = value; }
        }

        /// <summary>
        /// Read straight from the text box, so Save's character cleaning shows up in the box.
        /// </summary>
        public string PostName
        {
            get { return textboxName.Text; }
            set { textboxName.Text = value; }
        }

        public string PostTitle
        {
            get { return textboxTitle.Text; }
            set { textboxTitle.Text = value; }
        }

        /// <summary>
        /// Not bound to a control: the caller or the content window sets it, and it stays null
        /// until one of them does.
        /// </summary>
        public string PostText
        {
            get { return _postText; }
            set { _postText = value; }
        }

        /// <summary>
        /// Read as WindowPage reads its dates: the picked day, else the display date, and the
        /// current hour or minute where those boxes are not numbers.
        /// </summary>
        public DateTime PostCreateDate
        {
            get { return ReadDate(datepickerCreate, textboxCreateHour, textboxCreateMinute); }
            set { WriteDate(value, datepickerCreate, textboxCreateHour, textboxCreateMinute); }
        }

        public DateTime PostModifyDate
        {
            get { return ReadDate(datepickerModify, textboxModifyHour, textboxModifyMinute); }
            set { WriteDate(value, datepickerModify, textboxModifyHour, textboxModifyMinute); }
        }

        /// <summary>
        /// Write-only; Save builds the PostEntity without a counter, so the Counter it sends stays
        /// 0.
        /// </summary>
        public string PostCounter
        {
            set { labelCounter.Content = value; }
        }

        public bool PostPublished
        {
            get { return checkboxPublished.IsChecked.Value; }
            set { checkboxPublished.IsChecked = value; }
        }

        public bool PostShowAuthor
        {
            get { return checkboxAuthor.IsChecked.Value; }
            set { checkboxAuthor.IsChecked = value; }
        }

        /// <summary>
        /// "#" marks the site itself as the author, and any other text is a named author. Setting
        /// "#" checks the site button and leaves the name box as it was. Setting "Editor" fills the
        /// box and checks the name button.
        /// </summary>
        public string PostAuthor
        {
            get
            {
                if (radiobuttonAuthorSite.IsChecked == true)
                    return "#";
                else
                    return textboxAuthor.Text;
            }
            set
            {
                if (value == "#")
                {
                    radiobuttonAuthorSite.IsChecked = true;
                    // Returning here keeps the old name text, so switching back to the name button
                    // shows it again.
                    return;
                }
                textboxAuthor.Text = value;
                radiobuttonAuthorName.IsChecked = true;
            }
        }

        public string PostMetaDescription
        {
            get { return textboxMetaDescription.Text; }
            set { textboxMetaDescription.Text = value; }
        }

        public string PostMetaKeywords
        {
            get { return textboxMetaKeywords.Text; }
            set { textboxMetaKeywords.Text = value; }
        }

        public string PostStyleClass
        {
            get { return textboxStyleClass.Text; }
            set { textboxStyleClass.Text = value; }
        }

        /// <summary>
        /// Seconds are always 0. An hour box holding "25", "-1" or "ab" falls back to the current
        /// hour, and the minute box works the same way with 0 to 59.
        /// </summary>
        private static DateTime ReadDate(DatePicker datepicker, TextBox textboxHour, TextBox textboxMinute)
        {
            // Only the year, month and day of this value are used; its time of day is dropped.
            DateTime day = datepicker.SelectedDate ?? datepicker.DisplayDate;
            int hour, min;
            if (!int.TryParse(textboxHour.Text, out hour) || hour < 0 || hour > 23)
                hour = DateTime.Now.Hour;
            if (!int.TryParse(textboxMinute.Text, out min) || min < 0 || min > 59)
                min = DateTime.Now.Minute;
            return new DateTime(day.Year, day.Month, day.Day, hour, min, 0);
        }

        /// <summary>
        /// Hours and minutes are written with two digits, so 9:05 becomes "09" and "05", and
        /// ReadDate parses those back to 9 and 5; any seconds are lost.
        /// </summary>
        private static void WriteDate(DateTime value, DatePicker datepicker, TextBox textboxHour, TextBox textboxMinute)
        {
            datepicker.DisplayDate = value;
            // The picker's text is the short date of the display date just set.
            datepicker.Text = datepicker.DisplayDate.ToShortDateString();
            textboxHour.Text = value.Hour.ToString("00");
            textboxMinute.Text = value.Minute.ToString("00");
        }

        #endregion

        #region Events

        /// <summary>
        /// Because this runs when the dialog is shown, a modify date set by the caller beforehand
        /// is replaced by the current time.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (postMode == PostModes.Add)
                PostCreateDate = DateTime.Now;
            PostModifyDate = DateTime.Now;
            textboxName.Focus();
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("Post");
        }

        /// <summary>
        /// Opens the content window with the current text and copies the edited text back only when
        /// that window returns true; Cancel keeps the old text.
        /// </summary>
        private void buttonText_Click(object sender, RoutedEventArgs e)
        {
            WindowContent windowContent = new WindowContent();
            windowContent.Owner = this;
            // The length limit is handed to the content window as given.
            windowContent.SetMaxLength(16777000);
            windowContent.TextContent = PostText;
            windowContent.TextLayout = WindowContent.TextLayouts.Post;

            if (windowContent.ShowDialog() == true)
                PostText = windowContent.TextContent;
        }

        /// <summary>
        /// The checks of WindowPage, on the fields a post has; each failure selects its tab (0
        /// General, 1 Content, 3 Advanced) and leaves the dialog open.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            // The checks run in a fixed order: empty fields first, then the shape of the name,
            // then the characters of each text field. For example, the name "123" passes the blank
            // check but fails IsValidPageName because it is all digits.
            if (string.IsNullOrWhiteSpace(PostName))
            {
                Refuse("Please enter a post name.", "Empty post name", 0, textboxName);
                return;
            }
            if (string.IsNullOrWhiteSpace(PostTitle))
            {
                Refuse("Please enter the post title.", "Empty post title", 0, textboxTitle);
                return;
            }
            // IsNullOrEmpty, unlike the two checks above, lets text made only of spaces pass.
            if (string.IsNullOrEmpty(PostText))
            {
                Refuse("Please enter the post text and content.", "Empty post text", 1, buttonText);
                return;
            }
            if (!Core.IsValidPageName(PostName))
            {
                Refuse("Post name is invalid, Please enter a valid name.", "Invalid post name", 0, textboxName);
                return;
            }
            // Returns after either answer, so even after cleaning the user must press Save again.
            // Spaces become hyphens before the rule's replacement removes characters.
            if (!App.RegexProvider.IsMatch(PostName, RegexProvider.RegexRule.ContentFileName))
            {
                if (AskRemove("Post name", "Invalid post name", 0, textboxName))
                    PostName = App.RegexProvider.Replace(PostName.Replace(' ', '-'), RegexProvider.RegexRule.ContentFileName, "");
                return;
            }
            if (!App.RegexProvider.IsMatch(PostTitle, RegexProvider.RegexRule.ContentText))
            {
                if (AskRemove("Post title", "Invalid post title", 0, textboxTitle))
                    PostTitle = App.RegexProvider.Replace(PostTitle, RegexProvider.RegexRule.ContentText, "");
                return;
            }
            // The "#" site marker is skipped because it is not author text.
            if (PostAuthor != "#" && !App.RegexProvider.IsMatch(PostAuthor, RegexProvider.RegexRule.ContentText))
            {
                if (AskRemove("Author name", "Invalid author name", 3, textboxAuthor))
                    PostAuthor = App.RegexProvider.Replace(PostAuthor, RegexProvider.RegexRule.ContentText, "");
                return;
            }
            // PostStyleClass is sent as typed, since no check here covers it.
            if (!App.RegexProvider.IsMatch(PostMetaDescription, RegexProvider.RegexRule.ContentTextAndLine))
            {
                if (AskRemove("Meta description", "Invalid meta description", 3, textboxMetaDescription))
                    PostMetaDescription = App.RegexProvider.Replace(PostMetaDescription, RegexProvider.RegexRule.ContentTextAndLine, "");
                return;
            }
            if (!App.RegexProvider.IsMatch(PostMetaKeywords, RegexProvider.RegexRule.ContentTextAndLine))
            {
                if (AskRemove("Meta keywords", "Invalid meta keywords", 3, textboxMetaKeywords))
                    PostMetaKeywords = App.RegexProvider.Replace(PostMetaKeywords, RegexProvider.RegexRule.ContentTextAndLine, "");
                return;
            }

            // Dates are read now, so hour and minute boxes that are not numbers take the time of
            // this click.
            PostEntity post = new PostEntity();
            post.ID = PostID;
            post.Name = PostName;
            post.Title = PostTitle;
            post.TextContent = PostText;
            post.CreatedDate = PostCreateDate;
            post.ModifiedDate = PostModifyDate;
            post.Published = PostPublished;
            post.ShowAuthor = PostShowAuthor;
            post.Author = PostAuthor;
            post.MetaDescription = PostMetaDescription;
            post.MetaKeywords = PostMetaKeywords;
            post.StyleClass = PostStyleClass;

            // PostCanceled only closes the wait window; it does nothing to the request that
            // follows.
            App.ShowWait(this, PostCanceled);
            // Both modes answer through PostResult; the mode only picks PostAdd or PostEdit.
            if (postMode == PostModes.Add)
                App.Communication.PerformAsyncRequest(RequestProvider.PostAdd(post), PostResult);
            else
                App.Communication.PerformAsyncRequest(RequestProvider.PostEdit(post), PostResult);
        }

        /// <summary>
        /// Selecting the tab first makes the control to be focused visible. The tab indexes passed
        /// in depend on the order of tabcontrolPost's items.
        /// </summary>
        private void Refuse(string message, string caption, int tab, Control control)
        {
            MessageBox.Show(message, caption, MessageBoxButton.OK, MessageBoxImage.Exclamation);
            (tabcontrolPost.Items[tab] as TabItem).IsSelected = true;
            control.Focus();
        }

        /// <summary>
        /// Tells of invalid characters and asks whether to remove them; the user sees the field
        /// and presses Save again.
        /// </summary>
        private bool AskRemove(string field, string caption, int tab, TextBox textbox)
        {
            // Whatever the answer, the field's tab is selected and its text highlighted, so the
            // user sees what was or would be cleaned.
            bool remove = MessageBox.Show(field + " has invalid characters." + Environment.NewLine +
                "Do you want to remove invalid characters?", caption,
                MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes;
            (tabcontrolPost.Items[tab] as TabItem).IsSelected = true;
            textbox.Focus();
            textbox.SelectAll();
            return remove;
        }

        /// <summary>
        /// Runs when the request finishes. The wait window is closed whether or not the request
        /// succeeded.
        /// </summary>
        private void PostResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                // On failure the dialog stays open with its fields, so Save can be pressed again.
                App.DisplayError(this);
                return;
            }
            if (postMode == PostModes.Add)
                MessageBox.Show("New post added successful.", "Success",
                     MessageBoxButton.OK, MessageBoxImage.Asterisk);
            else
                MessageBox.Show("Edited post saved successful.", "Success",
                     MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // True tells the caller of ShowDialog that the post was saved and a list may need
            // reloading.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Called from the wait window; it closes that window, and the dialog stays open.
        /// </summary>
        private void PostCanceled()
        {
            App.CloseWait(this);
        }

        #endregion
    }
}
