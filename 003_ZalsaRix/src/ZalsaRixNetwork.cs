/*
 * Builds website, blog, mailbox and license addresses from the domain stored in the resources, and
 * opens them through the operating system. Every company address except the personal blog comes
 * from ZalsaRixDomain. Changing that resource therefore moves the site, blog, mailboxes and
 * license pages together. WebSite, Blog and Email pass their addresses to NavigateToWeb, which
 * starts them as processes.
 */
using System.Diagnostics;

namespace ZalsaRix
{
    /// <summary>
    /// Links to the company's websites, emails, blogs and license pages.
    /// </summary>
    public static class ZalsaRixNetwork
    {
        #region Be happy to meet you

        public static string ZalsaRixDomain
        { get { return Properties.Resources.ZalsaRixDomain; } }

        #endregion

        #region ZalsaRix Web Site

        public static string WebSiteUrl
        {
            get { return string.Format("http://www.{0}", ZalsaRixDomain); }
        }

        public static string SoftwareUrl(string softwareName)
        {
            // The softwareName is inserted as given, so "Tool" gives ".../software/Tool". The page
            // (.html) and information (.xml) URLs share this base.
            return string.Format("{0}/software/{1}", WebSiteUrl, softwareName);
        }

        public static string SoftwarePageUrl(string softwareName)
        {
            return SoftwareUrl(softwareName) + ".html";
        }

        public static string SoftwareInformationUrl(string softwareName)
        {
            return SoftwareUrl(softwareName) + ".xml";
        }

        #endregion

        #region ZalsaRix™ Blog

        public static string BlogUrl
        { get { return string.Format("http://blog.{0}", ZalsaRixDomain); } }

        #endregion

        #region Navigate

        public static void WebSite() { NavigateToWeb(WebSiteUrl); }

        public static void Blog() { NavigateToWeb(BlogUrl); }

        #endregion

        #region Emails

        public static string EmailUrl(ZalsaRixEmail email) 
        {
            string mailbox = "";
            switch (email)
            {
                case ZalsaRixEmail.Info: mailbox = "info"; break;
                case ZalsaRixEmail.Support: mailbox = "support"; break;
                case ZalsaRixEmail.Projects: mailbox = "projects"; break;
                case ZalsaRixEmail.Sydanex: mailbox = "sydanex"; break;
                // Values outside the four named members, such as a cast integer, fall back to the
                // info mailbox.
                default: mailbox = "info"; break;
            }
            return string.Format("{0}@{1}", mailbox, ZalsaRixDomain);
        }

        /// <summary>
        /// Passing false means a failed mailto launch is silently ignored instead of being retried
        /// in the browser.
        /// </summary>
        public static void Email(string emailUrl) { NavigateToWeb("mailto:" + emailUrl, false); }

        #endregion

        #region Personal

        public static string SydanexBlogUrl { get { return "http://personal.vendor.example"; } }

        #endregion

        #region Information

        public static string GetLicensesAddress(ZalsaRixLicenses license) {
            string address = "";
            switch (license)
            {
                case ZalsaRixLicenses.Free: address = string.Format("{0}/licenses/efl.html", WebSiteUrl); break;
                case ZalsaRixLicenses.OpenSource: address = string.Format("{0}/licenses/eosl.html", WebSiteUrl); break;
                case ZalsaRixLicenses.Commercial: address = string.Format("{0}/licenses/ecl.html", WebSiteUrl); break;
                // Unrecognised license values get the same page as Free.
                default: address = string.Format("{0}/licenses/efl.html", WebSiteUrl); break;
            }
            return address;
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Any exception from the first launch triggers the IExplore fallback. That fallback call
        /// is outside the try, so its own failure propagates to the caller.
        /// </summary>
        public static void NavigateToWeb(string webAddress, bool tryIE = true)
        {
            try
            {
                Process.Start(webAddress);
            }
            catch
            {
                if (tryIE) { Process.Start("IExplore.exe", webAddress); }
            }
        }

        #endregion
    }
}
