using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Navigation;
using System.Windows.Threading;
using DynamixAdmin.Kernel;
using ZalsaRix.Internet;

namespace DynamixAdmin
{
    /// <summary>
    /// The class of main window.
    /// </summary>
    public partial class WindowDynamix : Window
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="WindowDynamix"/> class.
        /// </summary>
        public WindowDynamix()
        {
            InitializeComponent();

            // The saved position is restored. The default is 25, 25 until the first save.
            Left = Properties.Settings.Default.Location.X;
            Top = Properties.Settings.Default.Location.Y;
        }
        #endregion

        #region Private Methods
        /// <summary>
        ///     Handles the Loaded event of the Window control.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The site list must be loaded before PopulateSiteList runs below.
            App.SiteManagement     = new Management.SiteManagement();
            App.SiteManagement.Load();

            App.ResultProvider      = new ResultProvider();
            // The communication object shares the one ResultProvider. Signin later reads the
            // response values from App.ResultProvider, so they must be the same instance.
            App.Communication       = new WpfCommunication(Dispatcher.CurrentDispatcher)  { ResultProvider = App.ResultProvider };
            App.RegexProvider       = new RegexProvider();
            // EntityProvider also reads from the shared ResultProvider.
            App.EntityProvider      = new EntityProvider(App.ResultProvider);
            App.ContentProvider     = Library.ContentProvider.Instance;

            PopulateSiteList();

            // Signout at start-up puts the window into its signed-out state: no selection,
            // placeholder labels and a disabled body.
            Signout();
        }

        /// <summary>
        ///     This method is being fired before the window is closing.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="EventArgs"/> instance containing the event data.
        /// </param>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // The position is saved only in the normal state, so a maximized or minimized window
            // does not overwrite the stored location.
            if (WindowState == WindowState.Normal)
            {
                // The double coordinates are truncated to int. For example, 120.7 is stored as
                // 120.
                Properties.Settings.Default.Location = new System.Drawing.Point((int)Left, (int)Top);
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        ///     Opens the context menu.
        /// </summary>
        /// <param name="sender">
        ///     The sender.
        /// </param>
        /// <param name="cmenuName">
        ///     Name of the cmenu.
        /// </param>
        private void OpenContextMenu(object sender, string cmenuName)
        {
            var ctxMenu             = (ContextMenu)Resources[cmenuName];
            ctxMenu.Placement       = System.Windows.Controls.Primitives.PlacementMode.Bottom;
            // The menu opens below the element passed in as sender.
            ctxMenu.PlacementTarget = (UIElement)sender;
            ctxMenu.IsOpen          = true;
        }

        #region CommandBinding

        /// <summary>
        ///     Handles the Executed event of the Help item on the menu.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("");
        }

        #endregion

        #region Selection Control

        /// <summary>
        ///     Populates the site list.
        /// </summary>
        private void PopulateSiteList()
        {
            comboboxSites.Items.Clear();
            // Items carry only the site name, and their position is the link back to the site
            // entity. Do not sort or filter here without changing how SiteSelection looks sites
            // up.
            foreach (Management.SiteEntity site in App.SiteManagement.GetSites())
            {
                var item = new ComboBoxItem { Content = site.Name };
                comboboxSites.Items.Add(item);
            }
        }

        /// <summary>
        ///     Handles the SelectionChanged event of the comboboxSites control.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="SelectionChangedEventArgs" /> instance containing the event data.
        /// </param>
        private void comboboxSites_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A negative index occurs when Signout clears the selection, so this early return is
            // what keeps sign-out from re-entering SiteSelection.
            if (comboboxSites.SelectedIndex < 0)
                return;

            SiteSelection();
        }

        #endregion
        
        #region Management

        /// <summary>
        ///     Handles the Canceled event of the Communication control.
        /// </summary>
        private void CommunicationCanceled()
        {
            App.CloseWait(this);
        }

        /// <summary>
        ///     Handles the Ended event of the Communication control.
        /// </summary>
        /// <param name="status">
        ///     if set to <c>true</c> [status].
        /// </param>
        private void CommunicationEnded(bool status)
        {
            App.CloseWait(this);

            if (!status)
                App.DisplayError(this);
        }
        #endregion

        #region Buttons
        /// <summary>
        ///     Handles the Click event of the buttonHelp control.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void buttonHelp_Click(object sender, RoutedEventArgs e)
        {
            OpenContextMenu(sender, "contextmenuHelp");
        }
        #endregion

        #region About
        /// <summary>
        /// Handles the Click event of the menuAbout control.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void menuAbout_Click(object sender, RoutedEventArgs e)
        {
            ZalsaRix.Windows.WindowAbout.Show(this, "Dynamix Admin", App.VersionNormalize(App.AppVersion), DateTime.Now.Year.ToString(), string.Empty, string.Empty, ZalsaRix.ZalsaRixLicenses.Free);
        }
        #endregion

        #region Web

        #region Web/Public/Vendor
        /// <summary>
        /// Handles the Click event of the menuWebDynamix control (the 'Dynamix' in web menu).
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void menuWebDynamix_Click(object sender, RoutedEventArgs e)
        {
            // ToLowerInvariant gives the same name whatever the current culture is.
            App.NavigateToWeb(Software.GetRedirectorUri(Properties.Resources.Name.ToLowerInvariant()).ToString());
        }

        /// <summary>
        /// Handles the Click event of the menuWebZalsaRix control (the vendor's item in web menu).
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void menuWebZalsaRix_Click(object sender, RoutedEventArgs e)
        {
            App.NavigateToWeb(WebSite.ZalsaRixUri.ToString());
        }
        #endregion

        #region Web/Public/Socials
        /// <summary>
        /// Handles the Click event of the menuWebSocials control (the 'Socials Icons' in web menu).
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void menuWebSocials_Click(object sender, RoutedEventArgs e)
        {
            var uri = string.Empty;
            // The Tag values 1 to 4 come from the help menu in XAML. Any other value opens the
            // vendor site.
            switch(((MenuItem)sender).Tag.ToString())
            {
                case "1": uri = SocialNetworks.Facebook.ToString();   break;
                case "2": uri = SocialNetworks.GooglePlus.ToString(); break;
                case "3": uri = SocialNetworks.Twitter.ToString();    break;
                case "4": uri = SocialNetworks.Linkedin.ToString();   break;
                default : uri = WebSite.ZalsaRixUri.ToString();break;
            }

            App.NavigateToWeb(uri);
        }
        #endregion

        #region Web/Public/Menu

        /// <summary>
        ///     Handles the Click event of the Web control and shows the context menu.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Web_Click(object sender, RoutedEventArgs e)
        {
            // A Hyperlink is a content element, not a UIElement, so the cast in OpenContextMenu
            // would fail on it. Its parent TextBlock is passed as the placement target instead.
            OpenContextMenu(((Hyperlink)sender).Parent, "contextmenuWeb");
        }

        /// <summary>
        /// Handles the Click event of the menuWebSite control (the site URI link).
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void menuWebSite_Click(object sender, RoutedEventArgs e)
        {
            // This is reachable only through panelSite inside gridBody, which is enabled only
            // while signed in, so ActiveSite is set here.
            App.NavigateToWeb(App.SiteManagement.ActiveSite.Url.AbsoluteUri);
        }

        /// <summary>
        /// Handles the Click event of the menuWebSyndication control (the Syndication URI link).
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void menuWebSyndication_Click(object sender, RoutedEventArgs e)
        {
            // The syndication address is built from the site URL and platform, the same way as the
            // page and post links.
            App.NavigateToWeb(Core.CreateSiteUrl(App.SiteManagement.ActiveSite.Url, App.SiteManagement.ActiveSite.Platform, "option=syndication").AbsoluteUri);
        }

        /// <summary>
        ///     Handles the Click event of the menuWebPage control (the page link).
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void menuWebPage_Click(object sender, RoutedEventArgs e)
        {
            // A null result means no page was chosen, and then nothing is opened.
            var page = Windows.WindowPageList.GetPage(this, 0, "Navigate to page:");
            if (page != null) App.NavigateToWeb(Core.CreateSiteUrl(App.SiteManagement.ActiveSite.Url, App.SiteManagement.ActiveSite.Platform, "page=" + page.Name).AbsoluteUri);
        }

        /// <summary>
        ///     Handles the Click event of the menuWebPost control (the post link).
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void menuWebPost_Click(object sender, RoutedEventArgs e)
        {
            // A null result means no post was chosen, and then nothing is opened.
            var post = Windows.WindowPostList.GetPost(this, 0, "Navigate to post:");
            if (post != null) App.NavigateToWeb(Core.CreateSiteUrl(App.SiteManagement.ActiveSite.Url, App.SiteManagement.ActiveSite.Platform, "post=" + post.Name).AbsoluteUri);
        }
        #endregion

        #endregion


        #region Main

        #region Main/Management

        /// <summary>
        ///     Handles the Click event of the buttonManagement control (the 'Sites Management').
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void buttonManagement_Click(object sender, RoutedEventArgs e)
        {
            var siteManager  = new Management.WindowManagement { Owner = this };
            // ShowDialog returns bool?, and both null and false mean the dialog was not accepted.
            if (siteManager.ShowDialog() == true)
            {
                // Sign out before the list is replaced. The old ActiveSite and selected index
                // refer to the previous list.
                Signout();

                // The dialog's list replaces the stored one completely and is saved before the
                // combo box is rebuilt from it.
                App.SiteManagement.ClearSiteList();
                App.SiteManagement.AddSite(siteManager.GetSites());
                App.SiteManagement.Save();
                PopulateSiteList();
            }
        }
        #endregion

        #region Main/Site
        /// <summary>
        ///     Handles the selection on dropdown list of site.
        /// </summary>
        private void SiteSelection()
        {
            // Picking another site while signed in is refused. Signout then clears the selection,
            // so the user has to pick the site again.
            if (App.IsSignedIn)
            {
                MessageBox.Show("Please first sign out from current site and after than, sign in to other site, Press OK to sign out", "Sign out the site", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                Signout();
            }
            else
            {
                // The combo box index is used directly as the index into SiteManagement. This
                // holds only while PopulateSiteList adds items in the same order as GetSites
                // returns them.
                App.SiteManagement.ActiveSite       = App.SiteManagement[comboboxSites.SelectedIndex];
                // The credentials are stored on RequestProvider before the sign-in request is
                // built.
                RequestProvider.Username            = App.SiteManagement.ActiveSite.Username;
                RequestProvider.Password            = App.SiteManagement.ActiveSite.Password;
                // The administrator URL depends on both the configured URL and the platform.
                App.Communication.RequestUri        = Core.CreateAdministratorUrl(App.SiteManagement.ActiveSite.Url, App.SiteManagement.ActiveSite.Platform);
                
                // Cancelling the wait dialog calls SigninCanceled, which signs out and closes the
                // wait.
                App.ShowWait(this, SigninCanceled);
                // The result arrives later through SigninResult. Until then the user sees only the
                // wait dialog.
                App.Communication.PerformAsyncRequest(RequestProvider.Signin(), SigninResult);
            }
        }

        /// <summary>
        ///     Handles the result of the site sign in documents (the response of site logon xml documents).
        /// </summary>
        /// <param name="status">
        ///     if set to <c>true</c> the response is success.
        /// </param>
        private void SigninResult(bool status)
        {
            // The wait dialog is closed first, whatever the outcome.
            App.CloseWait(this);

            if (status)
                Signin();
            else
            {
                App.DisplayError(this);
                // A failed sign-in clears the selection and keeps the editing area disabled.
                Signout();
            }
        }
        
        /// <summary>
        ///     Handles the  event of the SigninCanceled.
        /// </summary>
        private void SigninCanceled()
        {
            // Sign out before the wait closes, so the window is back in its signed-out state when
            // control returns.
            Signout();
            CommunicationCanceled();
        }

        /// <summary>
        ///     Handles the check in event of the signin link tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Signout_Click(object sender, RoutedEventArgs e)
        {
            Signout();
        }

        /// <summary>
        ///     Signouts site.
        /// </summary>
        private void Signout()
        {
            // The flag is cleared first. Clearing the selection on the next line triggers
            // SelectionChanged, which must already see the signed-out state.
            App.IsSignedIn                      = false;
            // Setting the index to -1 raises SelectionChanged again. The handler's negative-index
            // guard keeps this from starting another sign-in.
            comboboxSites.SelectedIndex         = -1;
            App.SiteManagement.ActiveSite       = default(Management.SiteEntity);
            SetLabelInfo("-", "-", "http://", "-");
            // Disabling the body blocks every editor and web link that needs an active site.
            gridBody.IsEnabled                  = false;
        }

        /// <summary>
        ///     Signins site.
        /// </summary>
        private void Signin()
        {
            // The flag is raised before the checks. Each failing branch calls Signout, which
            // lowers it again.
            App.IsSignedIn                      = true;
            // The Version(string) constructor throws if the element is missing or has fewer than
            // two numeric parts.
            var version = new Version(App.ResultProvider.GetElementValue("Version"));
            var appVer  = App.AppVersion;
            if (version.Major != appVer.Major || version.Minor != appVer.Minor)
            {
                // Both short and full versions are shown, so the user can see that only the first
                // two parts matter.
                MessageBox.Show(string.Format("Your  'Dynamix Admin'  is not compatible to  'Dynamix CMS'." +
                                               "{0}Dynamix CMS Version: {1} ({2})" +
                                               "{0}Dynamix Admin Version: {3} ({4})", Environment.NewLine,
                                               version.ToString(2), version.ToString(4), appVer.ToString(2), appVer.ToString(4)), "Uncompatibility", MessageBoxButton.OK, MessageBoxImage.Error);
                Signout();
            }
            else if (Core.GetPlatform(App.ResultProvider.GetElementValue("Platform")) != App.SiteManagement.ActiveSite.Platform)
            {
                MessageBox.Show("Platforms are mismatch, please enter a correct platform in 'Site Management'", "Platform Mismatch", MessageBoxButton.OK, MessageBoxImage.Error);
                Signout();
            }
            else
            {
                // The editing area is enabled only here, after both checks pass. Everything in
                // gridBody, including the Web menu, may assume ActiveSite is set.
                gridBody.IsEnabled = true;
                SetLabelInfo( 
                             App.VersionNormalize(version),
                             App.ResultProvider.GetElementValue("Title"),
                             App.ResultProvider.GetElementValue("SiteUrl"),
                             Management.SiteManagement.ConvertPlatformToString(App.SiteManagement.ActiveSite.Platform)
                            );
            }
        }

        /// <summary>
        ///     Sets information on label of panel site.
        /// </summary>
        /// <param name="strVersion">
        ///     The string of version.
        /// </param>
        /// <param name="strTitle">
        ///     The string of title.
        /// </param>
        /// <param name="strUrl">
        ///     The string of url.
        /// </param>
        /// <param name="strPlatform">
        ///     The string of platform.
        /// </param>
        private void SetLabelInfo(string strVersion = "", string strTitle = "", string strUrl = "", string strPlatform = "")
        {
            // This assumes panelSite's content is the Grid declared in XAML. Fields are found by
            // their Tag, and caption labels without a Tag are skipped.
            foreach (FrameworkElement item in ((Grid)panelSite.Content).Children)
            {
                if (item.Tag == null)
                    continue;

                // An empty argument leaves a field unchanged, which is how Configuration_Click
                // updates only the title. Signout passes "-" so that the fields are actually
                // reset.
                if (item.Tag.ToString() == "Version") if (!string.IsNullOrEmpty(strVersion)) ((Label)item).Content = strVersion; 
                if (item.Tag.ToString() == "Title")
                {
                    if (!string.IsNullOrEmpty(strTitle))
                    {
                        ((Label) item).Content = strTitle;

                        // to set the context title on web contextmenu
                        var cm = FindResource("contextmenuWeb") as ContextMenu;
                        MenuItem mi = null;
                        foreach (var icm in cm.Items)
                        {
                            mi = icm as MenuItem;
                            if (mi != null && mi.Name == "menuWebSite")
                            {
                                mi.Header = strTitle;
                                break;
                            }
                        }
                    }
                }
                if (item.Tag.ToString() == "Url")
                {
                    // The URL check also rejects whitespace, unlike the other fields, which only
                    // reject empty strings.
                    if (!string.IsNullOrWhiteSpace(strUrl))
                    {
                        ((Hyperlink) ((TextBlock) item).Inlines.FirstInline).Inlines.Clear();
                        ((Hyperlink) ((TextBlock) item).Inlines.FirstInline).Inlines.Add(strUrl);
                        ((Hyperlink) ((TextBlock) item).Inlines.FirstInline).NavigateUri = Uri.IsWellFormedUriString(strUrl, UriKind.Absolute) ? new Uri(strUrl, UriKind.Absolute) : null;
                    }
                }
                if (item.Tag.ToString() == "Platform") if (!string.IsNullOrEmpty(strPlatform)) ((Label)item).Content = strPlatform;
            }
        }

        /// <summary>
        ///     Handles the navigate event of the hyperlink urls on panel site.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RequestNavigateEventArgs" /> instance containing the event data.
        /// </param>
        private void SiteUrl_Navigate(object sender, RequestNavigateEventArgs e)
        {
            // The link target may be null when the site reported an unusable URL, so navigation is
            // skipped then.
            if ((e.Uri != null) && (e.Uri.IsWellFormedOriginalString()))
                App.NavigateToWeb(e.Uri.ToString());
        }
        #endregion

        #region Main/Maintenance

        /// <summary>
        ///     Handles the Click event of the Configuration tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void Configuration_Click(object sender, RoutedEventArgs e)
        {
            var window      = new Site.Maintenance.WindowConfiguration { Owner = this };
            // Only the title is updated. The other fields stay as they are because their arguments
            // default to empty.
            if (window.ShowDialog() == true)
                SetLabelInfo(strTitle : window.SiteTitle);
            // This check runs whatever the dialog returned. Changed credentials always end the
            // session, and the user signs in again.
            if (window.IsAuthenticationChanged)
                Signout();
        }

        /// <summary>
        ///     Handles the Click event of the Setup tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void Setup_Click(object sender, RoutedEventArgs e)
        {
            var window = new Site.Maintenance.WindowSetup { Owner = this };
            // An accepted setup always ends the session.
            if (window.ShowDialog() == true) Signout();
        }
        #endregion

        #region Main/Page

        /// <summary>
        ///     Handles the Click event of the Add tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void PageAdd_Click(object sender, RoutedEventArgs e)
        {
            new Site.Page.WindowPage(Site.Page.WindowPage.PageModes.Add) { Owner = this }.ShowDialog();
        }

        /// <summary>
        ///     Handles the Click event of the Manage tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void PageManage_Click(object sender, RoutedEventArgs e)
        {
            new Site.Page.WindowManage() { Owner = this }.ShowDialog();
        }
        #endregion

        #region Main/Menu
        /// <summary>
        ///     Handles the Click event of the Menu/Add tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void MenuAdd_Click(object sender, RoutedEventArgs e)
        {
            new Site.Menu.WindowMenu(Site.Menu.WindowMenu.MenuModes.Add) { Owner = this }.ShowDialog();
        }

        /// <summary>
        ///     Handles the Click event of the Menu/Manage tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void MenuManage_Click(object sender, RoutedEventArgs e)
        {
            new Site.Menu.WindowManage() { Owner = this }.ShowDialog();
        }
        #endregion

        #region Main/Panel
        /// <summary>
        ///     Handles the Click event of the Panel/Add tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void PanelAdd_Click(object sender, RoutedEventArgs e)
        {
            new Site.Panel.WindowPanel(Site.Panel.WindowPanel.PanelModes.Add) { Owner = this }.ShowDialog();
        }

        /// <summary>
        ///     Handles the Click event of the Panel/Manage tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void PanelManage_Click(object sender, RoutedEventArgs e)
        {
            new Site.Panel.WindowManage() { Owner = this }.ShowDialog();
        }
        #endregion

        #region Main/Extra
        /// <summary>
        ///     Handles the Click event of the Extra/Comments tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Comments_Click(object sender, RoutedEventArgs e)
        {
            new Site.Extra.WindowComment { Owner = this }.ShowDialog();
        }

        /// <summary>
        ///     Handles the Click event of the Extra/Media tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Media_Click(object sender, RoutedEventArgs e)
        {
            new Site.Extra.WindowMedia() { Owner = this }.ShowDialog();
        }

        /// <summary>
        ///     Handles the Click event of the Extra/Theme tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Theme_Click(object sender, RoutedEventArgs e)
        {
            new Site.Extra.WindowTheme { Owner = this }.ShowDialog();
        }
        #endregion

        #region Main/Module
        /// <summary>
        ///     Handles the Click event of the Module tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs"/> instance containing the event data.
        /// </param>
        private void Module_Click(object sender, RoutedEventArgs e)
        {
            new Site.Module.WindowManage { Owner = this }.ShowDialog();
        }
        #endregion

        #region Main/Post
        /// <summary>
        ///     Handles the Click event of the Post/Add tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void PostAdd_Click(object sender, RoutedEventArgs e)
        {
            new Site.Post.WindowPost(Site.Post.WindowPost.PostModes.Add) { Owner = this }.ShowDialog();
        }

        /// <summary>
        ///     Handles the Click event of the Post/Manage tag.
        /// </summary>
        /// <param name="sender">
        ///     The source of the event.
        /// </param>
        /// <param name="e">
        ///     The <see cref="RoutedEventArgs" /> instance containing the event data.
        /// </param>
        private void PostManage_Click(object sender, RoutedEventArgs e)
        {
            new Site.Post.WindowManage { Owner = this }.ShowDialog();
        }
        #endregion

        #endregion
        #endregion
    }
}
