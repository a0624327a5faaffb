/*
 * Code-behind for a settings window that loads a site's configuration from the server, lets the
 * user edit it and sends it back. Loading the window starts an asynchronous request whose callback
 * fills a private key/value map and the controls from the returned XML elements. Saving runs a
 * fixed chain of checks; the first failure switches to the owning tab, focuses the field and
 * stops. Once every check passes, a second request sends all values back, and its callback
 * compares the saved username and password with the loaded ones to set IsAuthenticationChanged.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DynamixAdmin.Kernel;
using System.Collections.Generic;

namespace DynamixAdmin.Site
{
    /// <summary>
    /// Logica di interazione per WindowConfiguration.xaml
    /// </summary>
    public partial class WindowConfiguration : Window
    {
        /// <summary>
        /// Holds the configuration as last loaded from the server, keyed by XML element local name.
        /// It fills the controls on load and is read again after saving to detect a username
        /// change.
        /// </summary>
        private Dictionary<String, String> dictionaryConfig;
        /// <summary>
        /// Starts false and becomes true only in ConfigurationSetResult, after a successful save
        /// that changed the username or password. It is public so code holding this window can read
        /// it once the window has closed.
        /// </summary>
        public bool IsAuthenticationChanged { get; set; }

        public WindowConfiguration()
        {
            // Must run before any named control is touched, because it creates the controls that
            // the handlers below read and write.
            InitializeComponent();

            dictionaryConfig = new Dictionary<String, String>();

            IsAuthenticationChanged = false;
        }

        private void Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            // Opens the help topic for this window under the key "Configuration".
            App.DisplayHelp("Configuration");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Shows the wait indicator first and registers CommunicationCanceled, so a cancelled
            // request still removes the indicator. The controls stay empty until
            // ConfigurationGetResult runs.
            App.ShowWait(this, CommunicationCanceled);
            // The request is asynchronous, so this handler returns at once and the form is filled
            // later in ConfigurationGetResult.
            App.Communication.PerformAsyncRequest(RequestProvider.ConfigurationGet(), ConfigurationGetResult);
        }

        private void CommunicationCanceled()
        {
            // Only removes the wait indicator; the window stays open with whatever the controls
            // already show.
            App.CloseWait(this);
        }

        private void ConfigurationGetResult(bool status)
        {
            // Removes the wait indicator on both success and failure, before anything else can
            // return early.
            App.CloseWait(this);

            if (!status)
            {
                // On failure the window closes, because there is no loaded configuration to edit
                // or to compare against later.
                App.DisplayError(this);

                this.Close();
                return;
            }

            // Each returned element becomes one entry, for example an element named SiteTitle with
            // text "Blog" gives the entry "SiteTitle" to "Blog". Dictionary.Add throws on a
            // repeated key, so each element name must appear once in the result.
            foreach (System.Xml.Linq.XElement element in App.ResultProvider.GetElements())
                dictionaryConfig.Add(element.Name.LocalName, element.Value);

            // Each indexer lookup below throws KeyNotFoundException if the server omitted that
            // key. Boolean.Parse accepts "True" or "False" in any letter case and throws
            // FormatException on anything else.
            checkboxOffline.IsChecked = Boolean.Parse(dictionaryConfig["Offline"]);
            checkboxIncludePageTitle.IsChecked = Boolean.Parse(dictionaryConfig["IncludePageTitle"]);
            checkboxShowParentDescription.IsChecked = Boolean.Parse(dictionaryConfig["ShowParentDescription"]);
            checkboxShowSubpagesDescription.IsChecked = Boolean.Parse(dictionaryConfig["ShowSubpagesDescription"]);
            checkboxErrorReporting.IsChecked = Boolean.Parse(dictionaryConfig["ErrorReporting"]);
            checkboxUrlRewriting.IsChecked = Boolean.Parse(dictionaryConfig["UrlRewriting"]);
            checkboxBaseUrl.IsChecked = Boolean.Parse(dictionaryConfig["UseBaseUrl"]);
            // Selects the item whose Tag text equals the stored value. If no Tag matches, the
            // selection stays as it was.
            foreach (ComboBoxItem comboboxItem in comboboxSortSubpages.Items)
                if (comboboxItem.Tag.ToString() == dictionaryConfig["SortSubpages"])
                {
                    // The break stops at the first match, so if two items share a Tag, the earlier
                    // one is selected.
                    comboboxSortSubpages.SelectedItem = comboboxItem;
                    break;
                }
            // Text fields are copied exactly as the server sent them, with no validation.
            // Validation happens only when saving.
            textboxOfflineMessaage.Text = dictionaryConfig["OfflineMessage"];
            textboxTitle.Text = dictionaryConfig["SiteTitle"];
            textboxEmail.Text = dictionaryConfig["EmailAddress"];
            textboxDescription.Text = dictionaryConfig["MetaDescription"];
            textboxKeywords.Text = dictionaryConfig["MetaKeywords"];
            textboxAuthor.Text = dictionaryConfig["MetaAuthor"];
            // This loaded username is kept in dictionaryConfig, so ConfigurationSetResult can
            // later detect that it was edited.
            textboxUsername.Text = dictionaryConfig["Username"];
            // Same Tag matching as for the sort order; an unknown database type leaves the current
            // selection in place.
            foreach (ComboBoxItem comboboxItem in comboboxDatabaseType.Items)
                if (comboboxItem.Tag.ToString() == dictionaryConfig["DatabaseType"])
                {
                    comboboxDatabaseType.SelectedItem = comboboxItem;
                    break;
                }
            textboxDatabaseHost.Text = dictionaryConfig["DatabaseHost"];
            textboxDatabaseName.Text = dictionaryConfig["DatabaseName"];
            textboxDatabaseUsername.Text = dictionaryConfig["DatabaseUsername"];
            // Both database passwords are shown in plain text boxes, and their Text is later
            // checked and sent like any other field.
            textboxDatabasePassword.Text = dictionaryConfig["DatabasePassword"];
            textboxDatabaseUsernameAdmin.Text = dictionaryConfig["DatabaseUsernameAdmin"];
            textboxDatabasePasswordAdmin.Text = dictionaryConfig["DatabasePasswordAdmin"];
        }

        /// <summary>
        /// Changes only the controls, not the server. Nothing takes effect until Save is pressed.
        /// Username, password, title, email, meta and database connection fields are left as they
        /// are.
        /// </summary>
        private void buttonDefault_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Do you want to reset common settings to default value (except Username, Password and Database settings dont reset) ?", "Reset to default",
                    MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                checkboxOffline.IsChecked = false;
                checkboxIncludePageTitle.IsChecked = true;
                // Index 0 selects whichever item is listed first in the combo box, not an item
                // chosen by its Tag.
                comboboxSortSubpages.SelectedIndex = 0;
                checkboxShowParentDescription.IsChecked = false;
                checkboxShowSubpagesDescription.IsChecked = true;
                checkboxErrorReporting.IsChecked = false;
                checkboxUrlRewriting.IsChecked = true;
                checkboxBaseUrl.IsChecked = true;

                // The database type is reset to its first item, even though the prompt says
                // database settings are not reset.
                comboboxDatabaseType.SelectedIndex = 0;

                // The offline message is regenerated only when it already has visible text. An
                // empty or whitespace-only message stays empty.
                if (!String.IsNullOrWhiteSpace(textboxOfflineMessaage.Text))
                {
                    if (!String.IsNullOrWhiteSpace(textboxTitle.Text))
                    {
                        // With title "Blog" the result is "Blog web site is down and offline for
                        // update and maintenance, Please check back again soon."
                        textboxOfflineMessaage.Text = textboxTitle.Text + " web site is down and offline for update and maintenance, Please check back again soon.";
                    }
                    else
                    {
                        textboxOfflineMessaage.Text = "The web site is down and offline for update and maintenance, Please check back again soon.";
                    }
                }
            }
        }

        /// <summary>
        /// Checks run in a fixed order: required fields first, then the password change, then
        /// character checks field by field. Each failure selects the tab that holds the field,
        /// focuses it and returns without sending, so the user fixes one problem per click.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            // The required-field checks below reject text that is empty or only whitespace.
            if (String.IsNullOrWhiteSpace(textboxTitle.Text))
            {
                MessageBox.Show("Please enter a site title", "Empty site title", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                (tabcontrolConfig.Items[1] as TabItem).IsSelected = true;
                // Tab index 1 holds the title, email and offline message. Index 2 holds username
                // and password, 3 the meta fields and 4 the database fields. Moving a tab in the
                // XAML means changing these indexes.
                textboxTitle.Focus();

                return;
            }

            if (String.IsNullOrWhiteSpace(textboxUsername.Text))
            {
                MessageBox.Show("Please enter the username", "Empty username", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;
                textboxUsername.Focus();

                return;
            }

            // Database host, database username and admin username are required, but database name
            // and both database passwords are not.
            if (String.IsNullOrWhiteSpace(textboxDatabaseHost.Text))
            {
                MessageBox.Show("Please enter the database host", "Empty database host", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                textboxDatabaseHost.Focus();

                return;
            }

            if (String.IsNullOrWhiteSpace(textboxDatabaseUsername.Text))
            {
                MessageBox.Show("Please enter the database username", "Empty database username", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                textboxDatabaseUsername.Focus();

                return;
            }

            if (String.IsNullOrWhiteSpace(textboxDatabaseUsernameAdmin.Text))
            {
                MessageBox.Show("Please enter the database admin username", "Empty database admin username", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                textboxDatabaseUsernameAdmin.Focus();

                return;
            }

            // A password change is requested only by filling the old-password box. The old value
            // must equal the active site's stored password, and the new one must not be blank.
            if (!String.IsNullOrWhiteSpace(textboxPasswordOld.Password))
            {
                // This is an exact, case-sensitive comparison with the password held for the
                // active site.
                if (textboxPasswordOld.Password != App.SiteManagement.ActiveSite.Password)
                {
                    MessageBox.Show("Entered old password is incorrect, Please enter correct old (current) password", "Invalid old password", 
                                    MessageBoxButton.OK, MessageBoxImage.Exclamation);

                    (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;
                    textboxPasswordOld.Focus();

                    return;
                }

                if (String.IsNullOrWhiteSpace(textboxPasswordNew.Password))
                {
                    // The message mentions the database, but this check is on the new site
                    // password in the same tab as the username.
                    MessageBox.Show("Please enter the database new password", "Empty database password", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                    (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;
                    textboxPasswordNew.Focus();

                    return;
                }
            }
            else
            {
                // With no old password entered, any new password is dropped. The request then
                // carries an empty password, and ConfigurationSetResult does not treat the
                // password as changed.
                textboxPasswordNew.Clear();
            }

            // The character checks below share one pattern. If text fails its rule and the user
            // answers Yes, the failing characters are removed with that same rule and the check
            // moves on without re-testing. Answering No jumps to the field and stops.
            if (!App.RegexProvider.IsMatch(textboxTitle.Text, RegexProvider.RegexRule.Normal))
            {
                if (MessageBox.Show("Site title has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid site title",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxTitle.Text = App.RegexProvider.Replace(textboxTitle.Text, RegexProvider.RegexRule.Normal, "");
                }
                else
                {
                    (tabcontrolConfig.Items[1] as TabItem).IsSelected = true;
                    textboxTitle.Focus();

                    return;
                }
            }

            // Email is optional. It is matched against the Email rule only when it has visible
            // text, and there is no remove option, only a prompt to correct it.
            if (!String.IsNullOrWhiteSpace(textboxEmail.Text) && !App.RegexProvider.IsMatch(textboxEmail.Text, RegexProvider.RegexRule.Email))
            {
                MessageBox.Show("Email in invalid", "Invalid email", MessageBoxButton.OK, MessageBoxImage.Exclamation);

                (tabcontrolConfig.Items[1] as TabItem).IsSelected = true;
                textboxEmail.Focus();

                return;
            }

            // The offline message, meta description and meta keywords use the LongText rule, while
            // title, author and the database fields use Normal.
            if (!App.RegexProvider.IsMatch(textboxOfflineMessaage.Text, RegexProvider.RegexRule.LongText))
            {
                if (MessageBox.Show("Offline message has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid offline message",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxOfflineMessaage.Text = App.RegexProvider.Replace(textboxOfflineMessaage.Text, RegexProvider.RegexRule.LongText, "");
                }
                else
                {
                    (tabcontrolConfig.Items[1] as TabItem).IsSelected = true;
                    textboxOfflineMessaage.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxUsername.Text, RegexProvider.RegexRule.Username))
            {
                if (MessageBox.Show("Username has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid username",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxUsername.Text = App.RegexProvider.Replace(textboxUsername.Text, RegexProvider.RegexRule.Username, "");
                }
                else
                {
                    (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;
                    textboxUsername.Focus();

                    return;
                }
            }

            // The new site password is tested with the Username rule. This test also runs after
            // the password box was cleared above.
            if (!App.RegexProvider.IsMatch(textboxPasswordNew.Password, RegexProvider.RegexRule.Username))
            {
                if (MessageBox.Show("Password has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid password",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    // Removing characters here changes the password the user typed, and the
                    // request sends the stripped value without asking for confirmation.
                    textboxPasswordNew.Password = App.RegexProvider.Replace(textboxPasswordNew.Password, RegexProvider.RegexRule.Username, "");
                }
                else
                {
                    (tabcontrolConfig.Items[2] as TabItem).IsSelected = true;
                    textboxPasswordNew.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxAuthor.Text, RegexProvider.RegexRule.Normal))
            {
                if (MessageBox.Show("Author has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid author",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxAuthor.Text = App.RegexProvider.Replace(textboxAuthor.Text, RegexProvider.RegexRule.Normal, "");
                }
                else
                {
                    (tabcontrolConfig.Items[3] as TabItem).IsSelected = true;
                    textboxAuthor.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxDescription.Text, RegexProvider.RegexRule.LongText))
            {
                if (MessageBox.Show("Meta description has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid description",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxDescription.Text = App.RegexProvider.Replace(textboxDescription.Text, RegexProvider.RegexRule.LongText, "");
                }
                else
                {
                    (tabcontrolConfig.Items[3] as TabItem).IsSelected = true;
                    textboxDescription.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxKeywords.Text, RegexProvider.RegexRule.LongText))
            {
                if (MessageBox.Show("Meta keywords has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid keywords",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxKeywords.Text = App.RegexProvider.Replace(textboxKeywords.Text, RegexProvider.RegexRule.LongText, "");
                }
                else
                {
                    (tabcontrolConfig.Items[3] as TabItem).IsSelected = true;
                    textboxKeywords.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxDatabaseHost.Text, RegexProvider.RegexRule.Normal))
            {
                if (MessageBox.Show("Database host has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database host",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxDatabaseHost.Text = App.RegexProvider.Replace(textboxDatabaseHost.Text, RegexProvider.RegexRule.Normal, "");
                }
                else
                {
                    (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                    textboxDatabaseHost.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxDatabaseName.Text, RegexProvider.RegexRule.Normal))
            {
                if (MessageBox.Show("Database name has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database name",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxDatabaseName.Text = App.RegexProvider.Replace(textboxDatabaseName.Text, RegexProvider.RegexRule.Normal, "");
                }
                else
                {
                    (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                    textboxDatabaseName.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxDatabaseUsername.Text, RegexProvider.RegexRule.Normal))
            {
                if (MessageBox.Show("Database username has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database username",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxDatabaseUsername.Text = App.RegexProvider.Replace(textboxDatabaseUsername.Text, RegexProvider.RegexRule.Normal, "");
                }
                else
                {
                    (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                    textboxDatabaseUsername.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxDatabasePassword.Text, RegexProvider.RegexRule.Normal))
            {
                if (MessageBox.Show("Database password has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid database password",
                                        MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxDatabasePassword.Text = App.RegexProvider.Replace(textboxDatabasePassword.Text, RegexProvider.RegexRule.Normal, "");
                }
                else
                {
                    (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                    textboxDatabasePassword.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxDatabaseUsernameAdmin.Text, RegexProvider.RegexRule.Normal))
            {
                if (MessageBox.Show("Database admin username has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", 
                                        "Invalid database admin username", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxDatabaseUsernameAdmin.Text = App.RegexProvider.Replace(textboxDatabaseUsernameAdmin.Text, RegexProvider.RegexRule.Normal, "");
                }
                else
                {
                    (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                    textboxDatabaseUsernameAdmin.Focus();

                    return;
                }
            }

            if (!App.RegexProvider.IsMatch(textboxDatabasePasswordAdmin.Text, RegexProvider.RegexRule.Normal))
            {
                if (MessageBox.Show("Database admin password has invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?",
                                        "Invalid database admin password", MessageBoxButton.YesNo, MessageBoxImage.Exclamation) == MessageBoxResult.Yes)
                {
                    textboxDatabasePasswordAdmin.Text = App.RegexProvider.Replace(textboxDatabasePasswordAdmin.Text, RegexProvider.RegexRule.Normal, "");
                }
                else
                {
                    (tabcontrolConfig.Items[4] as TabItem).IsSelected = true;
                    textboxDatabasePasswordAdmin.Focus();

                    return;
                }
            }

            // Shows the wait indicator with ConfigurationCanceled as its cancel handler before
            // starting the asynchronous save.
            App.ShowWait(this, ConfigurationCanceled);
            // Sends every field as it stands after the removals above. IsChecked.Value and the
            // ComboBoxItem Tag casts expect each check box to hold true or false and each combo
            // box to have a selected item.
            App.Communication.PerformAsyncRequest(RequestProvider.ConfigurationSet(textboxUsername.Text, textboxPasswordNew.Password,
                checkboxOffline.IsChecked.Value, checkboxIncludePageTitle.IsChecked.Value, (comboboxSortSubpages.SelectedItem as ComboBoxItem).Tag.ToString(),
                checkboxShowParentDescription.IsChecked.Value, checkboxShowSubpagesDescription.IsChecked.Value, checkboxErrorReporting.IsChecked.Value,
                checkboxUrlRewriting.IsChecked.Value, checkboxBaseUrl.IsChecked.Value, textboxOfflineMessaage.Text, textboxTitle.Text, textboxEmail.Text,
                textboxDescription.Text, textboxKeywords.Text, textboxAuthor.Text, (comboboxDatabaseType.SelectedItem as ComboBoxItem).Tag.ToString(),
                textboxDatabaseHost.Text, textboxDatabaseName.Text, textboxDatabaseUsername.Text, textboxDatabasePassword.Text, textboxDatabaseUsernameAdmin.Text,
                textboxDatabasePasswordAdmin.Text), ConfigurationSetResult);
        }

        private void ConfigurationSetResult(bool status)
        {
            // The wait indicator is removed before the result is inspected, on both success and
            // failure.
            App.CloseWait(this);

            if (!status)
            {
                // On failure the window stays open with the edited values, so Save can be pressed
                // again.
                App.DisplayError(this);

                return;
            }

            MessageBox.Show("Configuration setting is successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);

            // Authentication counts as changed when the username differs from the loaded one, or
            // when a password change was requested and the new password differs from the stored
            // one. For example, loaded "admin" and saved "editor" sets the flag even without a
            // password change.
            if (dictionaryConfig["Username"] != textboxUsername.Text || (!String.IsNullOrWhiteSpace(textboxPasswordOld.Password) &&
                App.SiteManagement.ActiveSite.Password != textboxPasswordNew.Password))
            {
                // The flag is set before the message box, so it is already true while the warning
                // is shown.
                IsAuthenticationChanged = true;
                MessageBox.Show("Site administrative Username or Password is changed, so you must change site account Username or Password in Dynamix Administrator " +
                    "site management." + Environment.NewLine + "Please go to 'Manage Sites' from main window, select current Site accound and change Username or " +
                    "Password, in else you can't access to Site administrative.", "Username or Password changed", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }

            // The window closes only after a successful save. If authentication changed, it closes
            // after both message boxes have been dismissed.
            this.Close();
        }

        private void ConfigurationCanceled()
        {
            // Only removes the wait indicator; the window stays open so the user can retry or
            // close it.
            App.CloseWait(this);
        }
    }
}
