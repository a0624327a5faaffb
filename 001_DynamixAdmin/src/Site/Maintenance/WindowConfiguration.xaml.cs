/*
 * Edits a site's server-side configuration in a WPF dialog. When the window loads it requests the
 * current settings and fills the checkboxes, combos and text boxes from them. On save it validates
 * the fields and sends every value back in one request. Both requests go through App.Communication
 * behind a wait dialog whose cancel handler only closes that dialog and leaves the window open.
 * The loaded values stay in dictionaryConfig, which the save result uses to tell whether the
 * administrator username changed. After a successful save the caller can read
 * IsAuthenticationChanged and SiteTitle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ZalsaRix.Internet;

namespace DynamixAdmin.Site.Maintenance
{
    /// <summary>
    /// Interaction logic for WindowConfiguration.xaml
    /// </summary>
    public partial class WindowConfiguration : Window
    {
        #region Fields (1) 

        /// <summary>
        /// Setting values from the load request, keyed by each returned element's local name. It
        /// stays empty when the load is cancelled, and it is filled with Add, so each name may
        /// appear only once.
        /// </summary>
        private Dictionary<string, string> dictionaryConfig;

        #endregion Fields 

        #region Methods (9) 

        // Public Methods (1) 

        public WindowConfiguration()
        {
            // Must run first: it creates the named controls that every handler below reads and
            // writes.
            InitializeComponent();

            // Created empty here. Only ConfigurationGetResult fills it, so a cancelled load leaves
            // it empty for the username check in ConfigurationSetResult.
            dictionaryConfig = new Dictionary<string, string>();

            // Starts false and becomes true only after a successful save that changes the username
            // or password.
            IsAuthenticationChanged = false;
        }

        // Private Methods (8) 

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            // Opens the help topic named Configuration through the app's shared help display.
            App.DisplayHelp("Configuration");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The wait dialog is shown before the request starts, so CommunicationCanceled is its
            // cancel action while the request is pending.
            App.ShowWait(this, CommunicationCanceled);

            // The outcome arrives in ConfigurationGetResult as a single success flag. The returned
            // settings are read there from App.ResultProvider and are not passed to the callback.
            App.Communication.PerformAsyncRequest(Kernel.RequestProvider.ConfigurationGet(), ConfigurationGetResult);
        }

        private void CommunicationCanceled()
        {
            // Only the wait dialog closes. The window stays open with its controls at their XAML
            // defaults and dictionaryConfig empty, and the load is not started again.
            App.CloseWait(this);
        }

        private void ConfigurationGetResult(bool status)
        {
            // The wait dialog is closed first on both paths, so the error message or the filled
            // controls are not left behind it.
            App.CloseWait(this);

            if (status == false)
            {
                App.DisplayError(this);

                // A failed load closes the window at once, so nothing can be edited or saved
                // without values from the server.
                Close();
            }
            else
            {
                // Each returned element becomes one dictionary entry, with its local name as key
                // and its text as value. Dictionary.Add throws if two elements share a name. The
                // indexer reads below throw KeyNotFoundException for any expected name that was
                // not returned.
                foreach (var element in App.ResultProvider.GetElements())
                    dictionaryConfig.Add(element.Name.LocalName, element.Value);

                //General Tab
                checkboxOffline.IsChecked = bool.Parse(dictionaryConfig["Offline"]);
                // Each flag, like Offline above, goes through bool.Parse. It accepts only True or
                // False in any letter case, ignoring surrounding whitespace, and throws
                // FormatException for anything else, such as 1 or an empty value.
                checkboxIncludePageTitle.IsChecked = bool.Parse(dictionaryConfig["IncludePageTitle"]);
                checkboxShowParentDescription.IsChecked = bool.Parse(dictionaryConfig["ShowParentDescription"]);
                checkboxShowSubpagesDescription.IsChecked = bool.Parse(dictionaryConfig["ShowSubpagesDescription"]);
                checkboxErrorReporting.IsChecked = bool.Parse(dictionaryConfig["ErrorReporting"]);
                checkboxUrlRewriting.IsChecked = bool.Parse(dictionaryConfig["UrlRewriting"]);
                checkboxBaseUrl.IsChecked = bool.Parse(dictionaryConfig["UseBaseUrl"]);
                checkboxPostsList.IsChecked = bool.Parse(dictionaryConfig["PostsList"]);
                
                // Selects the item whose Tag text equals the stored value exactly. When no Tag
                // matches, the loop ends and the combo keeps whatever selection it had. The other
                // combos below use the same pattern, and the save sends the Tag of each selected
                // item back.
                foreach (ComboBoxItem comboboxItem in comboboxSortSubpages.Items)
                    if (comboboxItem.Tag.ToString() == dictionaryConfig["SortSubpages"])
                    {
                        comboboxSortSubpages.SelectedItem = comboboxItem;
                        break;
                    }

                foreach (ComboBoxItem comboboxItem in comboboxStylesheetsReferenceType.Items)
                    if (comboboxItem.Tag.ToString() == dictionaryConfig["StylesheetsReferenceType"])
                    {
                        comboboxStylesheetsReferenceType.SelectedItem = comboboxItem;
                        break;
                    }

                foreach (ComboBoxItem comboboxItem in comboboxScriptsReferenceType.Items)
                    if (comboboxItem.Tag.ToString() == dictionaryConfig["ScriptsReferenceType"])
                    {
                        comboboxScriptsReferenceType.SelectedItem = comboboxItem;
                        break;
                    }

                // The match is on text, not number, so a stored 10 selects only an item whose Tag
                // reads 10, not one reading 010.
                foreach (ComboBoxItem comboboxItem in comboboxPostsNumber.Items)
                    if (comboboxItem.Tag.ToString() == dictionaryConfig["PostsNumber"])
                    {
                        comboboxPostsNumber.SelectedItem = comboboxItem;
                        break;
                    }

               
                // Text values are copied without checks. The save validates them again before they
                // are sent back.
                textboxOfflineMessaage.Text = dictionaryConfig["OfflineMessage"];
                textboxTitle.Text = dictionaryConfig["SiteTitle"];
                textboxEmail.Text = dictionaryConfig["EmailAddress"];
                textboxDescription.Text = dictionaryConfig["MetaDescription"];
                textboxKeywords.Text = dictionaryConfig["MetaKeywords"];
                textboxAuthor.Text = dictionaryConfig["MetaAuthor"];

                //Administrator Tab
                textboxUsername.Text = dictionaryConfig["Username"];

                //Database Tab
                foreach (ComboBoxItem comboboxItem in comboboxDatabaseType.Items)
                    if (comboboxItem.Tag.ToString() == dictionaryConfig["DatabaseType"])
                    {
                        comboboxDatabaseType.SelectedItem = comboboxItem;
                        break;
                    }

                textboxDatabaseHost.Text = dictionaryConfig["DatabaseHost"];
                textboxDatabaseName.Text = dictionaryConfig["DatabaseName"];
                textboxDatabaseUsername.Text = dictionaryConfig["DatabaseUsername"];
                // The database passwords sit in text boxes read through Text, while the
                // administrator password boxes further down are read through Password.
                textboxDatabasePassword.Text = dictionaryConfig["DatabasePassword"];
                textboxDatabaseUsernameAdmin.Text = dictionaryConfig["DatabaseUsernameAdmin"];
                textboxDatabasePasswordAdmin.Text = dictionaryConfig["DatabasePasswordAdmin"];
            }
        }

        private void buttonDefault_Click(object sender, RoutedEventArgs e)
        {
            // Only a Yes answer resets anything. The text fields other than the offline message
            // keep their values, and so do checkboxPostsList and comboboxPostsNumber.
            if (MessageBox.Show("Do you want to reset common settings to default value (except Username, Password and Database settings dont reset) ?", "Reset to default", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                checkboxOffline.IsChecked = false;
                checkboxIncludePageTitle.IsChecked = true;
                // SelectedIndex picks by position in the XAML item list, not by Tag, so these
                // defaults depend on the order of each combo's items.
                comboboxSortSubpages.SelectedIndex = 0;
                checkboxShowParentDescription.IsChecked = false;
                checkboxShowSubpagesDescription.IsChecked = true;
                checkboxErrorReporting.IsChecked = false;
                checkboxUrlRewriting.IsChecked = true;
                checkboxBaseUrl.IsChecked = true;
                comboboxDatabaseType.SelectedIndex = 0;
                comboboxStylesheetsReferenceType.SelectedIndex = 1;
                comboboxScriptsReferenceType.SelectedIndex = 1;

                // The offline message is rewritten only when it already holds text. An empty or
                // whitespace-only message stays as it is. With a title of Shop, the message
                // becomes Shop web site is down and offline for update and maintenance, Please
                // check back again soon. A blank title gives the generic sentence starting The web
                // site.
                if (!string.IsNullOrWhiteSpace(textboxOfflineMessaage.Text))
                {
                    if (!string.IsNullOrWhiteSpace(textboxTitle.Text))
                        textboxOfflineMessaage.Text = textboxTitle.Text + " web site is down and offline for update and maintenance, Please check back again soon.";
                    else
                        textboxOfflineMessaage.Text = "The web site is down and offline for update and maintenance, Please check back again soon.";
                }
            }
        }

        /// <summary>
        /// Runs checks in a fixed order and sends the configuration only when all pass: required
        /// fields, then the password change, then character rules per field. Each rejection shows a
        /// message, selects the field's tab by index and focuses the field. The indexes are 0
        /// offline message, 1 title and email, 2 username and passwords, 3 meta data, 4 database.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            //Validation
            if (string.IsNullOrWhiteSpace(textboxTitle.Text))
            {
                // The required-field checks form one else-if chain, so only the first empty field
                // is reported and the method then ends without sending.
                MessageBox.Show("Please enter a site title", "Empty site title", MessageBoxButton.OK, MessageBoxImage.Warning);

                (tabcontrolConfig.Items[1] as TabItem).IsSelected = true;

                // The tab is selected before the field is focused, so the rejected field is on the
                // visible tab when it gets focus.
                textboxTitle.Focus();
            }
            else if (string.IsNullOrWhiteSpace(textboxUsername.Text))
            {
                MessageBox.Show("Please enter the username", "Empty username", MessageBoxButton.OK, MessageBoxImage.Warning);

                (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;

                textboxUsername.Focus();
            }
            else if (string.IsNullOrWhiteSpace(textboxDatabaseHost.Text))
            {
                MessageBox.Show("Please enter the database host", "Empty database host", MessageBoxButton.OK, MessageBoxImage.Warning);

                (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                textboxDatabaseHost.Focus();
            }
            else if (string.IsNullOrWhiteSpace(textboxDatabaseUsername.Text))
            {
                MessageBox.Show("Please enter the database username", "Empty database username", MessageBoxButton.OK, MessageBoxImage.Warning);

                (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                textboxDatabaseUsername.Focus();
            }
            else if (string.IsNullOrWhiteSpace(textboxDatabaseUsernameAdmin.Text))
            {
                MessageBox.Show("Please enter the database admin username", "Empty database admin username", MessageBoxButton.OK, MessageBoxImage.Warning);

                (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                textboxDatabaseUsernameAdmin.Focus();
            }
            // Database admin password allowed empty
            else
            {
                // A password change is checked only when an old password is typed. It must equal
                // the active site's stored password, and a new password must be given. With no old
                // password the new password box is cleared, so an empty password is sent.
                if (string.IsNullOrWhiteSpace(textboxPasswordOld.Password) == false)
                {
                    // Compared with the password App.SiteManagement holds for the active site, not
                    // with anything loaded from the server.
                    if (textboxPasswordOld.Password != App.SiteManagement.ActiveSite.Password)
                    {
                        MessageBox.Show("Entered old password is incorrect, Please enter correct old (current) password", "Invalid old password", MessageBoxButton.OK, MessageBoxImage.Warning);

                        (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;

                        textboxPasswordOld.Focus();

                        // Each failed check returns at once, so no later check runs and no request
                        // is sent.
                        return;
                    }

                    if (string.IsNullOrWhiteSpace(textboxPasswordNew.Password))
                    {
                        MessageBox.Show("Please enter the database new password", "Empty database password", MessageBoxButton.OK, MessageBoxImage.Warning);

                        (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;

                        textboxPasswordNew.Focus();

                        return;
                    }
                }
                else
                    textboxPasswordNew.Clear();

                //regex validation
                // A required field that the removal would leave empty keeps its text and gets the
                // focus, as when the removal is declined.
                if (App.RegexProvider.IsMatch(textboxTitle.Text, Kernel.RegexProvider.RegexRule.Normal) == false)
                {
                    // On Yes with a non-empty result, the cleaned text replaces the title and the
                    // checks go on without matching it again.
                    if (MessageBox.Show("Site title has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid site title", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes && App.RegexProvider.Replace(textboxTitle.Text, Kernel.RegexProvider.RegexRule.Normal, "") != "")
                        textboxTitle.Text = App.RegexProvider.Replace(textboxTitle.Text, Kernel.RegexProvider.RegexRule.Normal, "");
                    else
                    {
                        (tabcontrolConfig.Items[1] as TabItem).IsSelected = true;

                        textboxTitle.Focus();

                        return;
                    }
                }

                // Email is optional: a blank address skips the check. A non-blank one that fails
                // the Email rule stops the save, with no offer to remove characters.
                if (string.IsNullOrWhiteSpace(textboxEmail.Text) == false && App.RegexProvider.IsMatch(textboxEmail.Text, Kernel.RegexProvider.RegexRule.Email) == false)
                {
                    MessageBox.Show("Email in invalid", "Invalid email", MessageBoxButton.OK, MessageBoxImage.Warning);

                    (tabcontrolConfig.Items[1] as TabItem).IsSelected = true;

                    // This failure needs no return, because the remaining checks and the request
                    // all sit in the else branch below.
                    textboxEmail.Focus();
                }
                else
                {
                    //offline message
                    if (App.RegexProvider.IsMatch(textboxOfflineMessaage.Text, Kernel.RegexProvider.RegexRule.Description) == false)
                    {
                        // The offline message is not required, so a removal that empties it is
                        // accepted.
                        if (MessageBox.Show("Offline message has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid offline message", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            textboxOfflineMessaage.Text = App.RegexProvider.Replace(textboxOfflineMessaage.Text, Kernel.RegexProvider.RegexRule.Description, "");
                        else
                        {
                            (tabcontrolConfig.Items[0] as TabItem).IsSelected = true;

                            textboxOfflineMessaage.Focus();

                            return;
                        }
                    }

                    //user and password
                    if (App.RegexProvider.IsMatch(textboxUsername.Text, Kernel.RegexProvider.RegexRule.Username) == false)
                    {
                        if (MessageBox.Show("Username has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid username", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes && App.RegexProvider.Replace(textboxUsername.Text, Kernel.RegexProvider.RegexRule.Username, "") != "")
                            textboxUsername.Text = App.RegexProvider.Replace(textboxUsername.Text, Kernel.RegexProvider.RegexRule.Username, "");
                        else
                        {
                            (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;

                            textboxUsername.Focus();

                            return;
                        }
                    }
                    // The new password is checked with the Username rule. This also runs when the
                    // box was cleared above because no old password was typed.
                    if (App.RegexProvider.IsMatch(textboxPasswordNew.Password, Kernel.RegexProvider.RegexRule.Username) == false)
                    {
                        if (MessageBox.Show("Password has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid password", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes && App.RegexProvider.Replace(textboxPasswordNew.Password, Kernel.RegexProvider.RegexRule.Username, "") != "")
                            textboxPasswordNew.Password = App.RegexProvider.Replace(textboxPasswordNew.Password, Kernel.RegexProvider.RegexRule.Username, "");
                        else
                        {
                            (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;

                            textboxPasswordNew.Focus();

                            return;
                        }
                    }

                    //meta data
                    if (App.RegexProvider.IsMatch(textboxAuthor.Text, Kernel.RegexProvider.RegexRule.Normal) == false)
                    {
                        // The meta fields are optional, so a removal that empties them is
                        // accepted. Author uses the Normal rule, and description and keywords use
                        // the Description rule.
                        if (MessageBox.Show("Author has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid author", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            textboxAuthor.Text = App.RegexProvider.Replace(textboxAuthor.Text, Kernel.RegexProvider.RegexRule.Normal, "");
                        else
                        {
                            (tabcontrolConfig.Items[3] as TabItem).IsSelected = true;

                            textboxAuthor.Focus();

                            return;
                        }
                    }

                    if (App.RegexProvider.IsMatch(textboxDescription.Text, Kernel.RegexProvider.RegexRule.Description) == false)
                    {
                        if (MessageBox.Show("Meta description has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid description", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            textboxDescription.Text = App.RegexProvider.Replace(textboxDescription.Text, Kernel.RegexProvider.RegexRule.Description, "");
                        else
                        {
                            (tabcontrolConfig.Items[3] as TabItem).IsSelected = true;

                            textboxDescription.Focus();

                            return;
                        }
                    }

                    if (App.RegexProvider.IsMatch(textboxKeywords.Text, Kernel.RegexProvider.RegexRule.Description) == false)
                    {
                        if (MessageBox.Show("Meta keywords has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid keywords", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            textboxKeywords.Text = App.RegexProvider.Replace(textboxKeywords.Text, Kernel.RegexProvider.RegexRule.Description, "");
                        else
                        {
                            (tabcontrolConfig.Items[3] as TabItem).IsSelected = true;

                            textboxKeywords.Focus();

                            return;
                        }
                    }

                    //database
                    if (App.RegexProvider.IsMatch(textboxDatabaseHost.Text, Kernel.RegexProvider.RegexRule.Normal) == false)
                    {
                        // Host, username and admin username are required, so like the title they
                        // keep their text when removal would leave them empty.
                        if (MessageBox.Show("Database host has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database host", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes && App.RegexProvider.Replace(textboxDatabaseHost.Text, Kernel.RegexProvider.RegexRule.Normal, "") != "")
                            textboxDatabaseHost.Text = App.RegexProvider.Replace(textboxDatabaseHost.Text, Kernel.RegexProvider.RegexRule.Normal, "");
                        else
                        {
                            (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                            textboxDatabaseHost.Focus();

                            return;
                        }
                    }

                    // Database name, password and admin password are optional, so their removal is
                    // applied even when it leaves the field empty.
                    if (App.RegexProvider.IsMatch(textboxDatabaseName.Text, Kernel.RegexProvider.RegexRule.Normal) == false)
                    {
                        if (MessageBox.Show("Database name has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database name", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            textboxDatabaseName.Text = App.RegexProvider.Replace(textboxDatabaseName.Text, Kernel.RegexProvider.RegexRule.Normal, "");
                        else
                        {
                            (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                            textboxDatabaseName.Focus();

                            return;
                        }
                    }

                    if (App.RegexProvider.IsMatch(textboxDatabaseUsername.Text, Kernel.RegexProvider.RegexRule.Normal) == false)
                    {
                        if (MessageBox.Show("Database username has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database username", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes && App.RegexProvider.Replace(textboxDatabaseUsername.Text, Kernel.RegexProvider.RegexRule.Normal, "") != "")
                            textboxDatabaseUsername.Text = App.RegexProvider.Replace(textboxDatabaseUsername.Text, Kernel.RegexProvider.RegexRule.Normal, "");
                        else
                        {
                            (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                            textboxDatabaseUsername.Focus();

                            return;
                        }
                    }

                    if (App.RegexProvider.IsMatch(textboxDatabasePassword.Text, Kernel.RegexProvider.RegexRule.Normal) == false)
                    {
                        if (MessageBox.Show("Database password has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database password", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            textboxDatabasePassword.Text = App.RegexProvider.Replace(textboxDatabasePassword.Text, Kernel.RegexProvider.RegexRule.Normal, "");
                        else
                        {
                            (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                            textboxDatabasePassword.Focus();

                            return;
                        }
                    }

                    if (App.RegexProvider.IsMatch(textboxDatabaseUsernameAdmin.Text, Kernel.RegexProvider.RegexRule.Normal) == false)
                    {
                        if (MessageBox.Show("Database admin username has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database admin username", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes && App.RegexProvider.Replace(textboxDatabaseUsernameAdmin.Text, Kernel.RegexProvider.RegexRule.Normal, "") != "")
                            textboxDatabaseUsernameAdmin.Text = App.RegexProvider.Replace(textboxDatabaseUsernameAdmin.Text, Kernel.RegexProvider.RegexRule.Normal, "");
                        else
                        {
                            (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                            textboxDatabaseUsernameAdmin.Focus();

                            return;
                        }
                    }

                    if (App.RegexProvider.IsMatch(textboxDatabasePasswordAdmin.Text, Kernel.RegexProvider.RegexRule.Normal) == false)
                    {
                        if (MessageBox.Show("Database admin password has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database admin password", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                            textboxDatabasePasswordAdmin.Text = App.RegexProvider.Replace(textboxDatabasePasswordAdmin.Text, Kernel.RegexProvider.RegexRule.Normal, "");
                        else
                        {
                            (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;

                            textboxDatabasePasswordAdmin.Focus();

                            return;
                        }
                    }

                    //execute command
                    App.ShowWait(this, ConfigurationCanceled);

                    // The 27 values are passed by position, so their order must match the
                    // parameters of Kernel.RequestProvider.ConfigurationSet, not the layout of the
                    // tabs. IsChecked == true turns an unset (null) check state into false. Each
                    // combo gives the string form of its selected item's Tag, so every combo needs
                    // a selected item here.
                    App.Communication.PerformAsyncRequest
                    (
                        Kernel.RequestProvider.ConfigurationSet
                        (
                            textboxUsername.Text,
                            textboxPasswordNew.Password,
                            checkboxOffline.IsChecked == true,
                            checkboxIncludePageTitle.IsChecked == true,
                            (comboboxSortSubpages.SelectedItem as ComboBoxItem).Tag.ToString(),
                            checkboxShowParentDescription.IsChecked == true,
                            checkboxShowSubpagesDescription.IsChecked == true,
                            checkboxErrorReporting.IsChecked == true,
                            checkboxUrlRewriting.IsChecked == true,
                            checkboxBaseUrl.IsChecked == true,
                            textboxOfflineMessaage.Text,
                            textboxTitle.Text,
                            textboxEmail.Text,
                            textboxDescription.Text,
                            textboxKeywords.Text,
                            textboxAuthor.Text,
                            (comboboxDatabaseType.SelectedItem as ComboBoxItem).Tag.ToString(),
                            textboxDatabaseHost.Text,
                            textboxDatabaseName.Text,
                            textboxDatabaseUsername.Text,
                            textboxDatabasePassword.Text,
                            textboxDatabaseUsernameAdmin.Text,
                            textboxDatabasePasswordAdmin.Text,
                            (comboboxStylesheetsReferenceType.SelectedItem as ComboBoxItem).Tag.ToString(),
                            (comboboxScriptsReferenceType.SelectedItem as ComboBoxItem).Tag.ToString(),
                            checkboxPostsList.IsChecked == true,
                            (comboboxPostsNumber.SelectedItem as ComboBoxItem).Tag.ToString()
                        ),
                        ConfigurationSetResult
                    );
                }
            }
        }

        private void ConfigurationSetResult(bool status)
        {
            // The wait dialog closes on both outcomes. On failure the window stays open with the
            // entered values, so the save can be repeated.
            App.CloseWait(this);

            if (status == false)
            {
                App.DisplayError(this);
            }
            else
            {
                MessageBox.Show("Configuration setting is successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Information);

                // The username is compared with the value loaded from the server, or with the
                // active site's record when that load was cancelled. A changed password counts only
                // when an old password was typed and the new one differs from the stored one.
                // Either change sets IsAuthenticationChanged so the caller can sync its site
                // settings.
                if ((dictionaryConfig.ContainsKey("Username") ? dictionaryConfig["Username"] : App.SiteManagement.ActiveSite.Username) != textboxUsername.Text || (string.IsNullOrWhiteSpace(textboxPasswordOld.Password) == false && App.SiteManagement.ActiveSite.Password != textboxPasswordNew.Password))
                {
                    // Stays true for the rest of the window's life; no path sets it back to false.
                    IsAuthenticationChanged = true;

                    // This window does not update App.SiteManagement.ActiveSite itself, so the
                    // stored site account keeps the old credentials until the user edits it.
                    MessageBox.Show("Site administrative Username or Password is changed, so you must change site account Username or Password in Dynamix Administrator site management." + Environment.NewLine + "Please go to 'Manage Sites' from main window, select current Site accound and change Username or Password, in else you can't access to Site administrative." , "Username or Password changed", MessageBoxButton.OK, MessageBoxImage.Warning);
                }

                // DialogResult can be set only on a window opened with ShowDialog, and it makes
                // ShowDialog return true to the caller.
                DialogResult = true;

                Close();
            }
        }

        private void ConfigurationCanceled()
        {
            // Only the wait dialog closes. The edited values stay in place and Save can be pressed
            // again.
            App.CloseWait(this);
        }

        #endregion Methods 

        #region Properties (2) 

        // Public Properties (2) 

        /// <summary>
        /// If True, Site administeation Username or Password changed and must sync site manager settings!
        /// </summary>
        public bool IsAuthenticationChanged { get; set; }

        /// <summary>
        /// Site title after save configuration, for refresh rss feeds addresses
        /// </summary>
        public string SiteTitle
        {
            // Reads the title box live. After a save it holds the saved title, including any
            // characters removed during validation; after closing without a save it holds whatever
            // was typed.
            get { return textboxTitle.Text; }
        }

        #endregion Properties 
    }
}
