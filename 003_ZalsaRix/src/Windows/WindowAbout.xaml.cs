/*
 * Shows a WPF About window, the counterpart of the Windows Forms dialog. The constructor fills the
 * labels, composes the license title and sets the optional image and window icon. Three static
 * Show overloads take the pictures as ready BitmapImages, as file paths or as URIs, and each sets
 * the owner before showing the window modally. The file-path overload opens read-only streams for
 * the images, keeps them open while the window is shown and closes them once ShowDialog returns.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Windows.Resources;

namespace ZalsaRix.Windows
{
    /// <summary>
    /// Interaction logic for WindowAbout.xaml
    /// </summary>
    public partial class WindowAbout : Window
    {
        /// <summary>
        /// Only loads the XAML-defined elements; the public constructor chains here so the named
        /// elements exist before it assigns content.
        /// </summary>
        protected WindowAbout()
        {
            InitializeComponent();
        }
        public WindowAbout(string aboutName, string aboutVersion, string aboutCopyrightYear, BitmapImage aboutImage, BitmapImage aboutIcon, ZalsaRixLicenses aboutLicense, string aboutAdditional)
            : this()
        {
            this.Title = string.Format("About {0}", aboutName);
            this.labelName.Content = aboutName;
            this.labelVersion.Content = string.Format("Version {0}", aboutVersion);
            this.labelCopyright.Content = string.Format("Copyright © {0} {1}.", aboutCopyrightYear, Properties.Resources.ZalsaRix);
            // A null or empty additional text is replaced by a single space, so the label always
            // gets non-empty content.
            this.labelAdditional.Content = string.IsNullOrEmpty(aboutAdditional) ? " " : aboutAdditional;
            license = aboutLicense;
            string licenseTitle = "Fenvevel ";
            switch (this.license)
            {
                case ZalsaRixLicenses.Free:
                    licenseTitle += "Free";
                    break;
                case ZalsaRixLicenses.OpenSource:
                    licenseTitle += "Open Source";
                    break;
                case ZalsaRixLicenses.Commercial:
                    licenseTitle += "Commercial";
                    break;
                // Values outside the three named licenses fall back to the Free title, the same as
                // in the Windows Forms dialog.
                default:
                    licenseTitle += "Free";
                    break;
            }
            licenseTitle += " License";
            // The title is appended as an inline to the license element instead of being assigned
            // as plain content.
            this.labelActionLicense.Inlines.Add(licenseTitle);
            if (aboutImage != null)
            {
                this.imageAbout.Source = aboutImage;
            }
            // A null icon leaves the window's default icon unchanged.
            if (aboutIcon != null)
            {
                this.Icon = aboutIcon;
            }
        }
        /// <summary>
        /// Declared after the constructor but assigned there; the license click handler reads it to
        /// look up the address.
        /// </summary>
        private ZalsaRixLicenses license;

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {

        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void labelLicense_Click(object sender, RoutedEventArgs e)
        {
            ZalsaRixInternet.NavigateToWeb(ZalsaRixInternet.GetLicensesAddress(license), true);
        }

        private void labelWebsite_Click(object sender, RoutedEventArgs e)
        {
            ZalsaRixInternet.WebSite();
        }

        private void labelEmail_Click(object sender, RoutedEventArgs e)
        {
            ZalsaRixInternet.InfoEmail();
        }

        /// <summary>
        /// Setting Owner before ShowDialog ties the modal window to its owner. The call blocks
        /// until the window closes.
        /// </summary>
        public static void Show(Window windowOwner, string aboutName, string aboutVersion, string aboutCopyrightYear, BitmapImage aboutImage, BitmapImage aboutIcon, ZalsaRixLicenses aboutLicense, string aboutAdditional = "")
        {
            WindowAbout winAbout = new WindowAbout(aboutName, aboutVersion, aboutCopyrightYear, aboutImage, aboutIcon, aboutLicense, aboutAdditional);
            winAbout.Owner = windowOwner;
            winAbout.ShowDialog();
        }
        public static void Show(Window windowOwner, string aboutName, string aboutVersion, string aboutCopyrightYear, string aboutImage, string aboutIcon, ZalsaRixLicenses aboutLicense, string aboutAdditional = "")
        {
            BitmapImage aboutImg = null;
            if (!string.IsNullOrWhiteSpace(aboutImage) && System.IO.File.Exists(aboutImage))
            {
                aboutImg = new BitmapImage();
                // The stream is the image's source and stays open while the window is shown; it is
                // closed only after ShowDialog returns.
                FileStream imgFile = new FileStream(aboutImage, FileMode.Open, FileAccess.Read);
                aboutImg.BeginInit();
                aboutImg.StreamSource = imgFile;
                aboutImg.EndInit();
            };
            BitmapImage aboutIcn = null;
            if (!string.IsNullOrWhiteSpace(aboutIcon) && System.IO.File.Exists(aboutIcon))
            {
                aboutIcn = new BitmapImage();
                FileStream icnFile = new FileStream(aboutIcon, FileMode.Open, FileAccess.Read);
                aboutIcn.BeginInit();
                aboutIcn.StreamSource = icnFile;
                aboutIcn.EndInit();
            };
            WindowAbout winAbout = new WindowAbout(aboutName, aboutVersion, aboutCopyrightYear, aboutImg, aboutIcn, aboutLicense, aboutAdditional);
            winAbout.Owner = windowOwner;
            winAbout.ShowDialog();
            // The streams opened above are closed here, after the window has closed, for whichever
            // images were loaded.
            if (aboutImg != null) { aboutImg.StreamSource.Close(); aboutImg.StreamSource.Dispose(); }
            if (aboutIcn != null) { aboutIcn.StreamSource.Close(); aboutIcn.StreamSource.Dispose(); }
        }
        public static void Show(Window windowOwner, string aboutName, string aboutVersion, string aboutCopyrightYear, Uri aboutImage, Uri aboutIcon, ZalsaRixLicenses aboutLicense, string aboutAdditional = "")
        {
            // Both URIs go straight to BitmapImage, with none of the blank-or-missing checks the
            // path overload makes.
            BitmapImage aboutImg = new BitmapImage(aboutImage);
            BitmapImage aboutIcn = new BitmapImage(aboutIcon);
            WindowAbout winAbout = new WindowAbout(aboutName, aboutVersion, aboutCopyrightYear, aboutImg, aboutIcn, aboutLicense, aboutAdditional);
            winAbout.Owner = windowOwner;
            winAbout.ShowDialog();
        }
    }
}
