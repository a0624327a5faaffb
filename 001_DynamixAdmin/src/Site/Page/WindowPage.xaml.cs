/*
 * Provides the dialog that creates a new site page or edits an existing one, in one of two modes
 * picked at construction. Most properties read and write form controls directly, while the page ID
 * and the body text are held in fields because no textbox shows them. Callers construct the
 * window, set the properties, then show it, because the load handler fills in dates and locks
 * fields for page 1. Saving runs a chain of checks that stops at the first failure, then builds a
 * PageEntity and sends it asynchronously. The window closes only when the result callback reports
 * success.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Windows;

namespace DynamixAdmin.Site.Page
{
    /// <summary>
    /// Код взаимодействия для WindowPage.xaml
    /// </summary>
    public partial class WindowPage : Window
    {       
        #region Class Components
        
        /// <summary>
        /// Fixed in the constructor; the load handler, the reserved-name check, the choice of add
        /// or edit request and the success message all branch on it.
        /// </summary>
        public PageModes pageMode;
        /// <summary>
        /// Has no control behind it; stays 0 for a new page, which the parent check relies on.
        /// </summary>
        private uint _pageID;
        /// <summary>
        /// Edited only through the separate content dialog, so it is kept here rather than in a
        /// textbox.
        /// </summary>
        private string _pageText;

        /// <summary>
        /// Add sends a PageAdd request and Edit sends a PageEdit request; the two modes also differ
        /// in window captions and in which fields load fills or locks.
        /// </summary>
        public enum PageModes
        {
            Add,
            Edit
        }        

        /// <summary>
        /// Defaults to Add mode. The ID and parent are reset to 0 here, so a caller editing a page
        /// must set them after construction.
        /// </summary>
        public WindowPage(PageModes mode = PageModes.Add)
        {
            InitializeComponent();
            pageMode = mode;
            if (pageMode == PageModes.Add)
            {
                this.Title = "Add Page";
                labelTitle.Content = "New Page";
                labelPrompt.Content = "Create and add new page to the site.";                
            }
            else
            {
                this.Title = "Edit Page";
                labelTitle.Content = "Edit Page";
                labelPrompt.Content = "Edit page and save to the site.";
            }
            // Starting the parent at 0 puts a number in the parent textbox, which the PageParentID
            // getter needs for uint.Parse to succeed.
            PageID = 0;
            PageParentID = 0;
        }

        #endregion

        #region Properties

        public uint PageID
        {
            get { return _pageID; }
            set { _pageID = value; }
        }

        public uint PageParentID
        {
            // uint.Parse throws if the textbox holds anything other than a non-negative whole
            // number within the uint range, for example an empty string or "-1".
            get { return uint.Parse(textboxParent.Text); }
            set { textboxParent.Text = value.ToString(); }
        }

        public string PageName
        {
            get { return textboxName.Text; }
            set { textboxName.Text = value; }
        }

        public string PageTitle
        {
            get { return textboxTitle.Text; }
            set { textboxTitle.Text = value; }
        }

        public string PageDescription
        {
            get { return textboxDescription.Text; }
            set { textboxDescription.Text = value; }
        }

        /// <summary>
        /// Body text for the page; the save checks reject it only when it is null or empty, so
        /// whitespace-only text passes.
        /// </summary>
        public string PageText
        {
            get { return _pageText; }
            set { _pageText = value; }
        }

        /// <summary>
        /// When no date is picked, the picker's display date is used. Blank, non-numeric or
        /// out-of-range hour or minute fall back to the current hour or minute, so "" and "07" at
        /// 14:32 give 14:07, and so do "24" and "07".
        /// </summary>
        public DateTime PageCreateDate
        {
            get
            {
                int year, month, day;
                if (datepickerCreate.SelectedDate == null)
                {
                    year = datepickerCreate.DisplayDate.Year;
                    month = datepickerCreate.DisplayDate.Month;
                    day = datepickerCreate.DisplayDate.Day;
                }
                else
                {
                    year = datepickerCreate.SelectedDate.Value.Year;
                    month = datepickerCreate.SelectedDate.Value.Month;
                    day = datepickerCreate.SelectedDate.Value.Day;
                }
                int hour, min;
                // Hour must be 0-23 and minute 0-59 for this constructor.
                if (!int.TryParse(textboxCreateHour.Text, out hour) || hour < 0 || hour > 23)
                    hour = DateTime.Now.Hour;
                if (!int.TryParse(textboxCreateMinute.Text, out min) || min < 0 || min > 59)
                    min = DateTime.Now.Minute;
                // Seconds are always 0, so a value read back loses any seconds the setter was
                // given.
                return new DateTime(year, month, day, hour, min, 0);
            }
            set
            {
                // Only DisplayDate and the picker text are set here, and the getter's DisplayDate
                // fallback covers the case where SelectedDate is left null.
                datepickerCreate.DisplayDate = value;
                datepickerCreate.Text = datepickerCreate.DisplayDate.ToShortDateString();
                // Two-digit padding puts 9:05 in the boxes as "09" and "05", and the getter parses
                // both back to 9 and 5.
                textboxCreateHour.Text = value.Hour.ToString("00");
                textboxCreateMinute.Text = value.Minute.ToString("00");
            }
        }

        /// <summary>
        /// Follows the same rules as PageCreateDate: a missing date falls back to the display date,
        /// and a bad hour or minute falls back to the current one.
        /// </summary>
        public DateTime PageModifyDate
        {
            get
            {
                int year, month, day;
                if (datepickerModify.SelectedDate == null)
                {
                    year = datepickerModify.DisplayDate.Year;
                    month = datepickerModify.DisplayDate.Month;
                    day = datepickerModify.DisplayDate.Day;
                }
                else
                {
                    year = datepickerModify.SelectedDate.Value.Year;
                    month = datepickerModify.SelectedDate.Value.Month;
                    day = datepickerModify.SelectedDate.Value.Day;
                }
                int hour, min;
                if (!int.TryParse(textboxModifyHour.Text, out hour) || hour < 0 || hour > 23)
                    hour = DateTime.Now.Hour;
                if (!int.TryParse(textboxModifyMinute.Text, out min) || min < 0 || min > 59)
                    min = DateTime.Now.Minute;
                return new DateTime(year, month, day, hour, min, 0);
            }
            set
            {
                datepickerModify.DisplayDate = value;
                datepickerModify.Text = datepickerModify.DisplayDate.ToShortDateString();
                textboxModifyHour.Text = value.Hour.ToString("00");
                textboxModifyMinute.Text = value.Minute.ToString("00");
            }
        }

        /// <summary>
        /// Write-only; the value is shown in a label and nothing here reads it back.
        /// </summary>
        public string PageCounter
        {
            set { labelCounter.Content = value; }
        }

        public bool PagePublished
        {
            // IsChecked is a nullable bool, so .Value throws if the checkbox is ever left in its
            // indeterminate state. The other flag properties below work the same way.
            get { return checkboxPublished.IsChecked.Value; }
            set { checkboxPublished.IsChecked = value; }
        }

        public bool PageAllowCommenting
        {
            get { return checkboxCommenting.IsChecked.Value; }
            set { checkboxCommenting.IsChecked = value; }
        }

        public bool PageShowComments
        {
            get { return checkboxUserComments.IsChecked.Value; }
            set { checkboxUserComments.IsChecked = value; }
        }

        public bool PageShowSubpages
        {
            get { return checkboxSubpages.IsChecked.Value; }
            set { checkboxSubpages.IsChecked = value; }
        }

        public bool PageShowTitle
        {
            get { return checkboxTitle.IsChecked.Value; }
            set { checkboxTitle.IsChecked = value; }
        }

        public bool PageShowDescription
        {
            get { return checkboxDescription.IsChecked.Value; }
            set { checkboxDescription.IsChecked = value; }
        }

        public bool PageShowDate
        {
            get { return checkboxDate.IsChecked.Value; }
            set { checkboxDate.IsChecked = value; }
        }

        public bool PageShowAuthor
        {
            get { return checkboxAuthor.IsChecked.Value; }
            set { checkboxAuthor.IsChecked = value; }
        }

        /// <summary>
        /// "#" marks the site itself as author and is never checked against the author text rules
        /// during save.
        /// </summary>
        public string PageAuthor
        {
            get
            {
                // The text of the author box is ignored whenever the site option is chosen, so
                // anything typed there is not saved.
                if (radiobuttonAuthorSite.IsChecked == true)
                    return "#";
                else
                    return textboxAuthor.Text;
            }
            set
            {
                // Any assigned value, including the cleaned value from the save checks, switches
                // the radio buttons to the named author option.
                textboxAuthor.Text = value;
                if (radiobuttonAuthorName.IsChecked == false)
                    radiobuttonAuthorName.IsChecked = true;
            }
        }

        public string PageMetaDescription
        {
            get { return textboxMetaDescription.Text; }
            set { textboxMetaDescription.Text = value; }
        }

        public string PageMetaKeywords
        {
            get { return textboxMetaKeywords.Text; }
            set { textboxMetaKeywords.Text = value; }
        }

        public string PageStyleClass
        {
            get { return textboxStyleClass.Text; }
            set { textboxStyleClass.Text = value; }
        }

        #endregion

        #region Events

        /// <summary>
        /// Runs after the caller has set the properties, so values it writes here replace what the
        /// caller set.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (pageMode == PageModes.Add)
            {
                // A new page gets its creation time from the moment the window opens, not the
                // moment it is saved.
                PageCreateDate = DateTime.Now; 
            }
            else
            {
                // In edit mode page 1 is special: its name, parent and published state are locked.
                // The save checks also allow a reserved name only for this page.
                if (PageID == 1)
                {                    
                    textboxName.IsEnabled = false;
                    buttonParent.IsEnabled = false;
                    checkboxPublished.IsEnabled = false;
                }
            }
            // Runs in both modes, so any modify date the caller assigned is replaced with the
            // current time.
            PageModifyDate = DateTime.Now;
            textboxName.Focus();
        }                
        
        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("Page");
        }

        private void buttonParent_Click(object sender, RoutedEventArgs e)
        {
            // The current parent ID is passed along. A null result means nothing was picked, and
            // the existing parent is kept.
            PageItemEntity page = WindowPageTree.GetPage(this, PageParentID, "Select parent page");
            if (page != null)
                PageParentID = page.ID;            
        }

        private void buttonNoParent_Click(object sender, RoutedEventArgs e)
        {
            // 0 is the value used for no parent, and it is also the default set in the
            // constructor.
            PageParentID = 0;
        }

        private void buttonText_Click(object sender, RoutedEventArgs e)
        {
            WindowContent windowContent = new WindowContent();
            windowContent.Owner = this;
            // Sets the maximum length the content editor accepts for the body text.
            windowContent.SetMaxLength(16777000);
            windowContent.TextContent = PageText;
            windowContent.TextLayout = WindowContent.TextLayouts.Page;

            // The edited text is copied back only on an OK result, so cancelling leaves PageText
            // as it was.
            if (windowContent.ShowDialog() == true)
                PageText = windowContent.TextContent;
        }

        /// <summary>
        /// Checks run in a fixed order, and each failure shows a message, switches to the tab
        /// holding the field (tab index 0, 1 or 3), focuses it and returns without saving.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only names and titles count as empty here.
            if (string.IsNullOrWhiteSpace(PageName))
            {
                MessageBox.Show("Please enter a page name.", 
                    "Empty page name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                (tabcontrolPage.Items[0] as TabItem).IsSelected = true;
                textboxName.Focus();
                return;
            }
            if (string.IsNullOrWhiteSpace(PageTitle))
            {
                MessageBox.Show("Please enter the page title.",
                    "Empty page title", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                (tabcontrolPage.Items[0] as TabItem).IsSelected = true;
                textboxTitle.Focus();
                return;
            }
            // This check reads the held field, not a textbox, so the focus goes to the button that
            // opens the content editor.
            if (string.IsNullOrEmpty(PageText))
            {
                MessageBox.Show("Please enter the page text and content.",
                    "Empty page text", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                (tabcontrolPage.Items[1] as TabItem).IsSelected = true;
                buttonText.Focus();
                return;
            }
            // A reserved name is rejected in every case except editing page 1, which may keep its
            // reserved name.
            if (Core.IsReservedName(PageName) && (pageMode != PageModes.Edit || PageID != 1))
            {
                MessageBox.Show("Page name is reserved name and invalid, Please enter another name.",
                    "Reserved page name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                (tabcontrolPage.Items[0] as TabItem).IsSelected = true;
                textboxName.Focus();
                textboxName.SelectAll();
                return;
            }
            if (!Core.IsValidPageName(PageName))
            {
                MessageBox.Show("Page name is invalid, Please enter a valid name.",
                    "Invalid page name", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                (tabcontrolPage.Items[0] as TabItem).IsSelected = true;
                textboxName.Focus();
                textboxName.SelectAll();
                return;
            }
            // When the user agrees to remove invalid characters, the field is cleaned but the
            // method still returns. The user must press Save again, so the cleaned value passes
            // through every check once more. The same pattern repeats for the fields below.
            if (!App.RegexProvider.IsMatch(PageName, RegexProvider.RegexRule.ContentFileName))
            {
                if (MessageBox.Show("Page name has invalid characters." + Environment.NewLine +
                    "Do you want to remove invalid characters?", "Invalid page name",
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    // Spaces become hyphens before the removal pass, so "About Us" turns into
                    // "About-Us" rather than losing the space outright.
                    PageName = PageName.Replace(' ', '-');
                    PageName = App.RegexProvider.Replace(PageName,
                        RegexProvider.RegexRule.ContentFileName, "");                    
                }
                (tabcontrolPage.Items[0] as TabItem).IsSelected = true;
                textboxName.Focus();
                textboxName.SelectAll();
                return;
            }
            if (!App.RegexProvider.IsMatch(PageTitle, RegexProvider.RegexRule.ContentText))
            {
                if (MessageBox.Show("Page title has invalid characters." + Environment.NewLine +
                    "Do you want to remove invalid characters?", "Invalid page title",
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    PageTitle = App.RegexProvider.Replace(PageTitle,
                        RegexProvider.RegexRule.ContentText, "");
                (tabcontrolPage.Items[0] as TabItem).IsSelected = true;
                textboxTitle.Focus();
                textboxTitle.SelectAll();
                return;
            }
            if (!App.RegexProvider.IsMatch(PageDescription, RegexProvider.RegexRule.ContentTextAndLine))
            {
                if (MessageBox.Show("Page description has invalid characters." + Environment.NewLine +
                    "Do you want to remove invalid characters?", "Invalid page description",
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    PageDescription = App.RegexProvider.Replace(PageDescription,
                        RegexProvider.RegexRule.ContentTextAndLine, "");
                (tabcontrolPage.Items[1] as TabItem).IsSelected = true;
                textboxDescription.Focus();
                textboxDescription.SelectAll();
                return;
            }
            // When the site option is chosen, PageAuthor returns "#" and this check is skipped.
            if (PageAuthor != "#" &&
                !App.RegexProvider.IsMatch(PageAuthor, RegexProvider.RegexRule.ContentText))
            {
                if (MessageBox.Show("Author name has invalid characters." + Environment.NewLine +
                    "Do you want to remove invalid characters?", "Invalid author name",
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    PageAuthor = App.RegexProvider.Replace(PageAuthor,
                        RegexProvider.RegexRule.ContentText, "");
                (tabcontrolPage.Items[3] as TabItem).IsSelected = true;
                textboxAuthor.Focus();
                textboxAuthor.SelectAll();
                return;
            }
            if (!App.RegexProvider.IsMatch(PageMetaDescription, RegexProvider.RegexRule.ContentTextAndLine))
            {
                if (MessageBox.Show("Meta description has invalid characters." + Environment.NewLine +
                    "Do you want to remove invalid characters?", "Invalid meta description",
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    PageMetaDescription = App.RegexProvider.Replace(PageMetaDescription,
                        RegexProvider.RegexRule.ContentTextAndLine, "");                
                (tabcontrolPage.Items[3] as TabItem).IsSelected = true;
                textboxMetaDescription.Focus();
                textboxMetaDescription.SelectAll();
                return;
            }
            if (!App.RegexProvider.IsMatch(PageMetaKeywords, RegexProvider.RegexRule.ContentTextAndLine))
            {
                if (MessageBox.Show("Meta keywords has invalid characters." + Environment.NewLine +
                    "Do you want to remove invalid characters?", "Invalid meta keywords",
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    PageMetaKeywords = App.RegexProvider.Replace(PageMetaKeywords,
                        RegexProvider.RegexRule.ContentTextAndLine, "");
                (tabcontrolPage.Items[3] as TabItem).IsSelected = true;
                textboxMetaKeywords.Focus();
                textboxMetaKeywords.SelectAll();
                return;
            }
            // A new page has ID 0, so a parent of 0 is not flagged. For example, page 7 cannot be
            // made its own parent, but a new page with no parent passes.
            if (PageID != 0 && PageID == PageParentID)
            {
                MessageBox.Show("Page ID and Parent ID are same, Page ID and Parent ID must be different."
                     , "Invalid Parent ID", MessageBoxButton.OK, MessageBoxImage.Hand);
                (tabcontrolPage.Items[0] as TabItem).IsSelected = true;
                buttonParent.Focus();
                return;
            }
            
            // Every check has passed at this point. PageCreateDate and PageModifyDate are read
            // now, so blank or bad hour and minute boxes take the clock time at the moment of
            // saving.
            PageEntity page = new PageEntity();
            page.ID = PageID;
            page.ParentID = PageParentID;
            page.Name = PageName;
            page.Title = PageTitle;
            page.Description = PageDescription;
            page.TextContent = PageText;
            page.CreatedDate = PageCreateDate;
            page.ModifiedDate = PageModifyDate;
            page.Published = PagePublished;
            page.AllowCommenting = PageAllowCommenting;
            page.ShowComments = PageShowComments;
            page.ShowSubpages = PageShowSubpages;
            page.ShowTitle = PageShowTitle;
            page.ShowDescription = PageShowDescription;
            page.ShowDate = PageShowDate;
            page.ShowAuthor = PageShowAuthor;
            page.Author = PageAuthor;
            page.MetaDescription = PageMetaDescription;
            page.MetaKeywords = PageMetaKeywords;
            page.StyleClass = PageStyleClass;
            
            // The wait display is shown before the request starts. Either PageResult or
            // PageCanceled later closes it.
            App.ShowWait(this, PageCanceled);            
            if (pageMode == PageModes.Add)
            {
                // The request runs asynchronously, and PageResult receives only its success flag.
                App.Communication.PerformAsyncRequest(
                    RequestProvider.PageAdd(page), PageResult);
            }
            else
            {
                App.Communication.PerformAsyncRequest(
                    RequestProvider.PageEdit(page), PageResult);
            }           
        }

        /// <summary>
        /// A failure shows an error and leaves the dialog open with its entries, so the user can
        /// try again.
        /// </summary>
        private void PageResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
                return;
            }
            if (pageMode == PageModes.Add)
                MessageBox.Show("New page added successful.", "Success",
                     MessageBoxButton.OK, MessageBoxImage.Asterisk);
            else
                MessageBox.Show("Edited page saved successful.", "Success",
                     MessageBoxButton.OK, MessageBoxImage.Asterisk);
            // Setting DialogResult to true tells the caller that a modal ShowDialog saved the
            // page; a cancelled wait never reaches this line.
            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Only closes the wait display; the dialog stays open and no result is set.
        /// </summary>
        private void PageCanceled()
        {
            App.CloseWait(this);
        }

        #endregion
    }
}
