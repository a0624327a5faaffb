/*
 * A dialog for creating or editing one site menu entry. The caller picks Add or Edit in the
 * constructor and, for an edit, fills the Menu* properties before showing it. Set MenuIsExternal
 * before MenuPageURL, because the URL property reads and writes whichever link box the radio
 * buttons select. Save checks the title, then the alt text, then the link, and stops at the first
 * failure. It then copies the properties into a MenuEntity, shows a wait screen and sends an
 * asynchronous add or edit request. MenuResult handles the reply: it closes the wait screen and,
 * on success, ends the dialog with DialogResult true.
 */
using System;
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
    public partial class WindowMenu : Window
    {
        /// <summary>
        /// The mode sets the captions, whether Save sends an add or an edit request, and which
        /// success message MenuResult shows.
        /// </summary>
        public enum MenuModes
        {
            Add = 0,
            Edit = 1,
        }

        /// <summary>
        /// Nothing on the form shows this ID; it only passes through to the entity's ID on save.
        /// </summary>
        uint menuID;
        public MenuModes menuMode;

        public WindowMenu(MenuModes mode = MenuModes.Add)
        {
            InitializeComponent();

            menuMode = mode;
            if (menuMode == MenuModes.Add)
            {
                this.Title = "Add Menu";

                this.labelTitle.Content = "New Menu";
                this.labelPrompt.Content = "Create and add new menu to the site.";
            }
            else
            {
                this.Title = "Edit Menu";

                this.labelTitle.Content = "Edit Menu";
                this.labelPrompt.Content = "Edit menu and save to the site.";
            }

            // Starts at 0, so an Add dialog sends ID 0 unless the caller sets MenuID.
            MenuID = 0;
        }

        public uint MenuID
        {
            get { return menuID; }
            set { menuID = value; }
        }

        /// <summary>
        /// The setter maps groups 1 to 5 onto indexes 0 to 4 and sends any other value to the first
        /// item. For example, 3 selects index 2, and 0 or 6 selects index 0.
        /// </summary>
        public byte MenuGroup
        {
            get
            {
                byte group;
                // The group comes from the selected item's text, not its index; text that does not
                // parse as a byte reads as group 1.
                if (!byte.TryParse((comboboxGroup.SelectedItem as ComboBoxItem).Content.ToString(), out group))
                    group = 1;
                return group;
            }
            set
            {
                // ComboBox SelectedIndex start from 0		
                switch (value)
                {
                    case 1: comboboxGroup.SelectedIndex = 0; break;
                    case 2: comboboxGroup.SelectedIndex = 1; break;
                    case 3: comboboxGroup.SelectedIndex = 2; break;
                    case 4: comboboxGroup.SelectedIndex = 3; break;
                    case 5: comboboxGroup.SelectedIndex = 4; break;
                    default: comboboxGroup.SelectedIndex = 0; break;
                }
            }
        }

        public string MenuTitle
        {
            get { return this.textboxTitle.Text; }
            set { this.textboxTitle.Text = value; }
        }

        public string MenuAltText
        {
            get { return this.textboxAlt.Text; }
            set { this.textboxAlt.Text = value; }
        }

        /// <summary>
        /// Empty, non-numeric, negative or too-large text reads as 0. For example, "12" gives 12
        /// and "-3" gives 0.
        /// </summary>
        public uint MenuOrder
        {
            get
            {
                uint orders;
                if (!uint.TryParse(this.textboxOrder.Text, out orders))
                    orders = 0;
                return orders;
            }
            set { this.textboxOrder.Text = value.ToString(); }
        }

        public bool MenuPublished
        {
            get { return (bool)this.checkboxPublished.IsChecked; }
            set { this.checkboxPublished.IsChecked = value; }
        }

        /// <summary>
        /// Both radio buttons are written, so after a set exactly one of them is checked.
        /// </summary>
        public bool MenuIsExternal
        {
            get { return (bool)radiobuttonExternal.IsChecked; }
            set
            {
                radiobuttonInternal.IsChecked = !value;
                radiobuttonExternal.IsChecked = value;
            }
        }

        /// <summary>
        /// The other link box keeps its text; only the box that matches the current link type is
        /// read or written.
        /// </summary>
        public string MenuPageURL
        {
            get
            {
                if (MenuIsExternal)
                    return textboxLinkExternal.Text;
                else
                    return textboxLinkInternal.Text;
            }
            set
            {
                if (MenuIsExternal)
                    textboxLinkExternal.Text = value;
                else
                    textboxLinkInternal.Text = value;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.textboxTitle.Focus();
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("Menu");
        }

        private void buttonSelectPage_Click(object sender, RoutedEventArgs e)
        {
            // The current link is passed to the page picker. A returned page's Name is written
            // through MenuPageURL, so it goes to whichever box the link type selects; a null
            // result changes nothing.
            PageItemEntity itemPage = Windows.WindowPageList.GetPage(this, MenuPageURL, "Select page");
            if (itemPage != null)
                MenuPageURL = itemPage.Name;
        }

        private void buttonUrl_Click(object sender, RoutedEventArgs e)
        {
            // This writes straight to the external box, whatever the radio buttons say; an empty
            // result leaves the box as it was.
            string url = Windows.WindowUrl.GetUrl(this, "");
            if (!string.IsNullOrEmpty(url))
                textboxLinkExternal.Text = url;
        }

        /// <summary>
        /// Each failed check shows a message, focuses the field concerned and returns before any
        /// request is sent.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(MenuTitle))
            {
                MessageBox.Show("Please enter the menu title", "Empty menu title", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                this.textboxTitle.Focus();
                return;
            }

            // The title and alt text share the MenuTitle rule. Choosing Yes strips the failing
            // characters and carries on; a title the removal would leave empty is kept and
            // focused instead.
            if (!App.RegexProvider.IsMatch(MenuTitle, RegexProvider.RegexRule.MenuTitle))
            {
                // The && short-circuits, so the stripped title is only computed after Yes is
                // chosen. The stripping runs a second time to do the assignment.
                if (MessageBox.Show("Menu title have invalid characters." + Environment.NewLine +
                    "Do you want to remove invalid characters?", "Invalid menu title", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes &&
                    App.RegexProvider.Replace(MenuTitle, RegexProvider.RegexRule.MenuTitle, "") != "")
                    MenuTitle = App.RegexProvider.Replace(MenuTitle, RegexProvider.RegexRule.MenuTitle, "");
                else
                {
                    this.textboxTitle.Focus();
                    return;
                }
            }

            // Unlike the title, the alt text has no empty-after-removal check, so choosing Yes can
            // leave it empty and saving carries on.
            if (!App.RegexProvider.IsMatch(MenuAltText, RegexProvider.RegexRule.MenuTitle))
            {
                if (MessageBox.Show("Menu alt text have invalid characters." + Environment.NewLine +
                    "Do you want to remove invalid characters?", "Invalid menu alt text", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                    MenuAltText = App.RegexProvider.Replace(MenuAltText, RegexProvider.RegexRule.MenuTitle, "");
                else
                {
                    this.textboxAlt.Focus();
                    return;
                }
            }

            // internal link to page
            if (!MenuIsExternal)
            {
                // With the internal type selected, this box is the same text that MenuPageURL
                // returns below.
                if (string.IsNullOrWhiteSpace(textboxLinkInternal.Text))
                {
                    MessageBox.Show("Please enter a page link.", "Empty page link", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    textboxLinkInternal.Focus();
                    return;
                }

                if (!App.RegexProvider.IsMatch(MenuPageURL, RegexProvider.RegexRule.PageName))
                {
                    MessageBox.Show("Menu link to internal page is invalid.", "Invalid menu link", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    textboxLinkInternal.Focus();
                    return;
                }

            }
            else // external link
            {
                if (string.IsNullOrWhiteSpace(textboxLinkExternal.Text))
                {
                    MessageBox.Show("Please enter a link url.", "Empty link url", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    textboxLinkExternal.Focus();
                    return;
                }
                // An external link has to match the Url rule rather than the PageName rule used
                // for internal links.
                if (!App.RegexProvider.IsMatch(MenuPageURL, RegexProvider.RegexRule.Url))
                {
                    MessageBox.Show("Menu link to external page is invalid, enter a valid url.", "Invalid menu link", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    textboxLinkExternal.Focus();
                    return;
                }
            }

            // The entity is built from the properties after any character removal above, so the
            // stripped text is what gets sent.
            MenuEntity menu = new MenuEntity();
            menu.ID = MenuID;
            menu.MenuGroup = MenuGroup;
            menu.Title = MenuTitle;
            menu.AltText = MenuAltText;
            menu.Ordering = MenuOrder;
            menu.Published = MenuPublished;
            menu.PageURL = MenuPageURL;
            menu.IsExternal = MenuIsExternal;

            // MenuCanceled is the wait screen's cancel callback. It only closes the wait screen,
            // so the dialog stays open with its fields intact.
            App.ShowWait(this, MenuCanceled);

            // Both requests report to MenuResult, which uses menuMode again to choose its message.
            if (menuMode == MenuModes.Add)
            {
                App.Communication.PerformAsyncRequest(RequestProvider.MenuAdd(menu),
                      MenuResult);
            }
            else
            {
                App.Communication.PerformAsyncRequest(RequestProvider.MenuEdit(menu),
                      MenuResult);
            }
        }

        /// <summary>
        /// The wait screen is closed first on both paths. On failure the error is shown and the
        /// dialog stays open, so the user can correct the entry and save again.
        /// </summary>
        private void MenuResult(bool status)
        {
            App.CloseWait(this);

            if (!status)
            {
                App.DisplayError(this);
                return;
            }

            if (menuMode == MenuModes.Add)
                MessageBox.Show("New menu added successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            else
                MessageBox.Show("Edited menu saved successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // Setting DialogResult gives the caller of ShowDialog a true result.
            this.DialogResult = true;
            this.Close();
        }

        private void MenuCanceled()
        {
            App.CloseWait(this);
        }
    }
}
