/*
 * Shows a modal Windows Forms About dialog that fills its labels from the constructor arguments
 * and builds the license link text from the chosen license value. The static Show overloads create
 * the form, show it modally over an owner window and dispose it when it closes. The overload that
 * takes an image path loads the bitmap only if the file exists and releases it after the dialog
 * returns. Each link handler hands off to ZalsaRixInternet, and the license link uses the license
 * stored at construction.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ZalsaRix.Controls;

namespace ZalsaRix.Forms
{
    public partial class FormAbout : Form
    {
        /// <summary>
        /// Set once in the public constructor and read later by the license link handler to look up
        /// the address.
        /// </summary>
        private ZalsaRixLicenses license;

        /// <summary>
        /// Only builds the designer controls; the public constructor chains here first so the
        /// controls exist before it sets their text.
        /// </summary>
        protected FormAbout()
        {
            InitializeComponent();
        }
        public FormAbout(string aboutName, string aboutVersion, string aboutCopyrightYear, Image aboutImage, ZalsaRixLicenses aboutLicense, string aboutAdditional)
            : this()
        {
            this.Text = string.Format("About {0}", aboutName);
            labelName.Text = aboutName;
            labelVersion.Text = string.Format("Version {0}", aboutVersion);
            labelCopyright.Text = string.Format("Copyright © {0} {1}.", aboutCopyrightYear, ZalsaRix.Properties.Resources.ZalsaRix);
            labelAdditional.Text = aboutAdditional;
            this.license = aboutLicense;
            // The link text is built in three parts: the fixed prefix, the license name, then "
            // License". For example, OpenSource gives "Fenvevel Open Source License".
            linkLabelLicense.Text = "Fenvevel ";
            switch (this.license)
            {
                case ZalsaRixLicenses.Free:
                    linkLabelLicense.Text += "Free";
                    break;
                case ZalsaRixLicenses.OpenSource:
                    linkLabelLicense.Text += "Open Source";
                    break;
                case ZalsaRixLicenses.Commercial:
                    linkLabelLicense.Text += "Commercial";
                    break;
                // Any value outside the three named cases is shown as Free.
                default:
                    linkLabelLicense.Text += "Free";
                    break;
            }
            linkLabelLicense.Text += " License";
            // With a null image the icon box keeps no image, since the designer assigns none.
            if (aboutImage != null)
            {
                pictureBoxIcon.Image = aboutImage;
            }
        }

        private void FormAbout_Load(object sender, EventArgs e)
        {

        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void linkLabelLicense_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start(ZalsaRixInternet.GetLicensesAddress(this.license));
        }

        private void linkLabelWebSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ZalsaRixInternet.WebSite();
        }

        private void linkLabelEmail_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ZalsaRixInternet.InfoEmail();
        }

        /// <summary>
        /// The using block disposes the form once ShowDialog returns, which happens when the dialog
        /// is closed.
        /// </summary>
        public static void Show(IWin32Window windowOwner, string aboutName, string aboutVersion, string aboutCopyrightYear, Image aboutImage, ZalsaRixLicenses aboutLicense, string aboutAdditional = "")
        {
            using (var form = new FormAbout(aboutName, aboutVersion, aboutCopyrightYear, aboutImage, aboutLicense, aboutAdditional))
            { form.ShowDialog(windowOwner); }
        }
        public static void Show(IWin32Window windowOwner, string aboutName, string aboutVersion, string aboutCopyrightYear, string aboutImage, ZalsaRixLicenses aboutLicense, string aboutAdditional = "")
        {
            Bitmap bitmap = null;
            // A blank path or a file that does not exist leaves the bitmap null, so the dialog
            // shows no icon instead of failing.
            if (!string.IsNullOrWhiteSpace(aboutImage) && System.IO.File.Exists(aboutImage)) { bitmap = new Bitmap(aboutImage); }
            using (var form = new FormAbout(aboutName, aboutVersion, aboutCopyrightYear, bitmap, aboutLicense, aboutAdditional))
            { form.ShowDialog(windowOwner); }
            // Disposed only after the dialog has closed, because the icon box shows this bitmap
            // while the dialog is open.
            if (bitmap != null) { bitmap.Dispose(); }
        }
    }
}
