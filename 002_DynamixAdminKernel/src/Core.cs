using System;
using System.Linq;
using DynamixAdmin.Kernel.Library;

namespace DynamixAdmin.Kernel
{
    /// <summary>
    /// The values and addresses that the requests and the windows share.
    /// </summary>
    public static class Core
    {
        /// <summary>
        /// The names the site itself uses in its addresses and folders; a page may not take one,
        /// except the home page, which already has one.
        /// </summary>
        private static readonly string[] reservedNames = { "home", "index", "default", "administrator", "media", "theme", "page", "post", "option", "syndication" };

        /// <summary>
        /// Booleans are sent as "true" / "false", the text the site reads back.
        /// </summary>
        public static string BooleanToString(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// The folder of a media type on the site, under media/.
        /// </summary>
        public static string GetMediaFolder(MediaType mediaType)
        {
            switch (mediaType)
            {
                case MediaType.Picture: return "images";
                case MediaType.Sound: return "sounds";
                case MediaType.Video: return "videos";
                case MediaType.Flash: return "flashes";
                case MediaType.Document: return "documents";
                default: return "files";
            }
        }

        /// <summary>
        /// The admin handler of a site; the site address ends with "/".
        /// </summary>
        public static Uri CreateAdministratorUrl(Uri site, Platform platform)
        {
            return new Uri(site, platform == Platform.ASPNET ? "administrator.ashx" : "administrator.php");
        }

        /// <summary>
        /// A public page of a site, e.g. "page=about" gives {site}index.php?page=about on PHP.
        /// </summary>
        public static Uri CreateSiteUrl(Uri site, Platform platform, string query)
        {
            return new Uri(site, (platform == Platform.ASPNET ? "default.aspx?" : "index.php?") + query);
        }

        /// <summary>
        /// Reads the platform a site reports, "PHP" or "ASP.NET" in any case.
        /// </summary>
        public static Platform GetPlatform(string platform)
        {
            switch (platform.ToUpperInvariant())
            {
                case "PHP": return Platform.PHP;
                case "ASP.NET": return Platform.ASPNET;
                default: throw new FormatException("Platform name is incorrect");
            }
        }

        public static bool IsReservedName(string name)
        {
            return reservedNames.Contains(name.Trim().ToLowerInvariant());
        }

        /// <summary>
        /// Checks only the shape of a page name: not blank, not digits only (those read as IDs) and
        /// at most 100 characters. The characters are checked by the ContentFileName rule.
        /// </summary>
        public static bool IsValidPageName(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.Length <= 100 && !name.All(char.IsDigit);
        }
    }
}
