/*
 * Builds the addresses of the web site, blog, software pages, license pages and mail contacts,
 * most of them from a domain string read from the application resources. It opens them through
 * NavigateToWeb. Address properties build on each other, so the web-site address is the base for
 * the software, information and license addresses. Email actions add "mailto:" and turn off the
 * browser fallback, while web actions keep it on.
 */
using System.Diagnostics;

namespace ZalsaRix
{
    public static class ZalsaRixInternet
    {
        #region SoftwareDomain
        public static string ZalsaRixDomain
        {
            // Read on every access with nothing cached, so every derived address follows the
            // current resource value.
            get { return Properties.Resources.ZalsaRixDomain; }
        }
        #endregion

        #region WebSite
        public static string WebSiteUrl
        {
            get {return "http://www." + ZalsaRixDomain; }
        }

        public static void WebSite()
        {
            NavigateToWeb(WebSiteUrl);
        }
        #endregion

        #region SoftwarePage
        public static string SoftwareUrl(string softwareName)
        {
            return string.Format("{0}/software/{1}", WebSiteUrl, softwareName);
        }

        public static string SoftwarePageUrl(string softwareName)
        {
            // SoftwarePageUrl and SoftwareInformationUrl differ only in the extension appended to
            // this same base: ".html" here and ".xml" there.
            return SoftwareUrl(softwareName) + ".html";
        }

        public static void SoftwarePage(string softwareName)
        {
            NavigateToWeb(SoftwarePageUrl(softwareName));
        }

        public static string SoftwareInformationUrl(string softwareName)
        {
            return SoftwareUrl(softwareName) + ".xml";
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////////
        #region Blog
        /// <summary>Gets the ZalsaRix's official blog url.</summary>
        public static string BlogUrl
        {
            get { return "http://blog." + ZalsaRixDomain; }
        }

        public static void Blog()
        {
            NavigateToWeb(BlogUrl);
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////////
        #region EmailInfo
        /// <summary>Gets the ZalsaRix's official information email address.</summary>
        public static string EmailUrl
        { 
            // The value is a bare address without the "mailto:" scheme; InfoEmail adds the scheme
            // before navigating.
            get { return "info@" + ZalsaRixDomain; }
        }

        public static void InfoEmail()
        {
            // Passing false means a failed launch of the mail handler is ignored rather than
            // retried in a browser.
            NavigateToWeb("mailto:" + EmailUrl, false);
        }
        #endregion

        #region SupportEmail
        /// <summary>Gets the ZalsaRix's technical support email address.</summary>
        public static string SupportEmailUrl
        {
            get { return "support@" + ZalsaRixDomain; }
        }

        public static void SupportEmail()
        {
            NavigateToWeb("mailto:" + SupportEmailUrl, false);
        }
        #endregion

        #region ProjectsEmail
        /// <summary>Gets the ZalsaRix's projects developing email address.</summary>
        public static string ProjectsEmailUrl
        {
            get { return "projects@" + ZalsaRixDomain; }
        }

        public static void ProjectsEmail()
        {
            NavigateToWeb("mailto:" + ProjectsEmailUrl, false);
        }
        #endregion

        #region SydanexFenvevelEmail
        /// <summary>Gets the ZalsaRix's founder email address.</summary>
        public static string SydanexFenvevelEmailUrl
        {
            get { return "founder@" + ZalsaRixDomain; }
        }

        public static void SydanexFenvevelEmail()
        {
            NavigateToWeb("mailto:" + SydanexFenvevelEmailUrl, false);
        }
        #endregion

        #region SydanexEmail
        /// <summary>Gets the founder's personal email address.</summary>
        public static string SydanexEmailUrl
        {
            // Fixed literal, unlike the addresses above, so it does not change with the resource
            // domain; the two blog addresses below are fixed in the same way.
            get { return "founder@mail.example"; }
        }

        public static void SydanexEmail()
        {
            NavigateToWeb("mailto:" + SydanexEmailUrl, false);
        }
        #endregion

        #region SydanexBlog
        /// <summary>Gets the founder's blog url.</summary>
        public static string SydanexBlogUrl
        {
            get { return "http://founder-blog.example"; }
        }

        public static void SydanexBlog()
        {
            NavigateToWeb(SydanexBlogUrl);
        }
        #endregion

        #region SydanexComputerBlog
        public static string SydanexComputerBlogUrl
        {
            get { return "http://founder-computer.example"; }
        }

        public static void SydanexComputerBlog()
        {
            NavigateToWeb(SydanexComputerBlogUrl);
        }
        #endregion
        ///////////////////////////////////////////////////////////////////////////
        public static string GetLicensesAddress(ZalsaRixLicenses license)
        {
            // Every branch overwrites this value, so the empty string is never returned.
            string licenseAddress = "";
            switch (license)
            {
                case ZalsaRixLicenses.Free:
                    licenseAddress = string.Format("{0}/licenses/efl.html", WebSiteUrl);
                    break;

                case ZalsaRixLicenses.OpenSource:
                    licenseAddress = string.Format("{0}/licenses/eosl.html", WebSiteUrl);
                    break;

                case ZalsaRixLicenses.Commercial:
                    licenseAddress = string.Format("{0}/licenses/ecl.html", WebSiteUrl);
                    break;

                // Any value not listed above, including an undefined integer cast to the enum,
                // falls back to the free license page.
                default:
                    licenseAddress = string.Format("{0}/licenses/efl.html", WebSiteUrl);
                    break;
            }

            return licenseAddress;
        }
        ///////////////////////////////////////////////////////////////////////////
        public static void NavigateToWeb(string webAddress, bool tryIE = true)
        {
            try
            {
                // Hands the whole address to Process.Start as the thing to open, leaving the
                // system to choose the program for it.
                Process.Start(webAddress);
            }
            catch
            {
                // Only calls that keep tryIE true retry in the browser. If that second start also
                // throws, the exception is not caught here and reaches the caller.
                if (tryIE)
                    Process.Start("IExplore.exe", webAddress);
            }
        }
    }
}
