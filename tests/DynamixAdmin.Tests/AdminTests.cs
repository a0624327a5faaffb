/*
 * Checks the admin client's non-WPF classes against the seed files copied into the test output
 * folder. One test copies the shipped site file to a temporary path, saves two sites into it and
 * reads them back through a second SiteManagement. Another compares the App.xaml startup page with
 * the compiled resources of the admin assembly. A theory feeds each editor item through the
 * shipped content file and checks the exact markup it produces.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using DynamixAdmin.Kernel.Library;
using DynamixAdmin.Library;
using DynamixAdmin.Management;
using Xunit;

namespace DynamixAdmin.Tests
{
    /// <summary>
    /// The admin client's own classes that hold no WPF type, over the seed files it ships.
    /// </summary>
    public class AdminTests
    {
        /// <summary>
        /// The shipped seed files named by SiteManagement.SITEFILE and ContentProvider.CONTENTFILE
        /// are read from here.
        /// </summary>
        private static readonly string OutputFolder = AppDomain.CurrentDomain.BaseDirectory;

        [Fact]
        public void SitesAreAddedSavedAndLoadedBack()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each run writes to its own
            // file and the shipped seed is never changed.
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
            File.Copy(Path.Combine(OutputFolder, SiteManagement.SITEFILE), file);
            try
            {
                // SiteFileName is static and is set before either SiteManagement is built, so both
                // the save and the reload use the temporary copy.
                SiteManagement.SiteFileName = file;
                var management = new SiteManagement();
                management.Load();
                Assert.Empty(management.GetSites());
                // Shows the normalising later asserted: " Main " is stored as "Main", the URL
                // gains a trailing slash ("/cms" becomes "/cms/"), and "asp.net" is read as
                // Platform.ASPNET.
                management.AddSite(" Main ", "http://127.0.0.1:8080/cms", "admin", "secret", "asp.net");
                management.AddSite(SiteManagement.CreateSite("Blog", "http://127.0.0.1:8081/", "editor", "pw", "PHP"));
                management.Save();

                // A fresh instance loads from the file, so the checks below prove the saved XML
                // and not the first instance's list in memory.
                var loaded = new SiteManagement();
                loaded.Load();
                var sites = loaded.GetSites().ToList();
                // The sites come back in the order they were added.
                Assert.Equal(new[] { "Main", "Blog" }, sites.Select(s => s.Name));
                Assert.Equal("http://127.0.0.1:8080/cms/", sites[0].Url.AbsoluteUri);
                Assert.Equal(Platform.ASPNET, sites[0].Platform);
                Assert.Equal("admin", sites[0].Username);
                Assert.Equal("secret", sites[0].Password);
                // The indexer returns the same site as position 1 of GetSites.
                Assert.Equal(Platform.PHP, loaded[1].Platform);
                Assert.Equal("http://127.0.0.1:8081/", loaded[1].Url.AbsoluteUri);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void TheProgramHoldsTheWindowItsApplicationStartsWith()
        {
            // SourceFile gives this source file's path, and the path walks two folders up from it
            // into the admin project, so the test relies on the source tree's layout at build
            // time.
            string appXaml = Path.Combine(Path.GetDirectoryName(SourceFile()), "..", "..", "001_DynamixAdmin", "src", "App.xaml");
            // WPF stores compiled XAML in g.resources under lowercased .baml keys, so a StartupUri
            // such as "Main.xaml" is compared as "main.baml".
            string startupPage = Path.ChangeExtension(XDocument.Load(appXaml).Root.Attribute("StartupUri").Value, ".baml").ToLowerInvariant();
            using (var reader = new ResourceReader(typeof(SiteManagement).Assembly.GetManifestResourceStream("DynamixAdmin.g.resources")))
                Assert.Contains(startupPage, reader.Cast<DictionaryEntry>().Select(entry => (string)entry.Key));
        }

        /// <summary>
        /// CallerFilePath fills in the path of the calling source file at build time; callers must
        /// not pass a value.
        /// </summary>
        private static string SourceFile([CallerFilePath] string path = null)
        {
            return path;
        }

        /// <summary>
        /// Each case gives the item name, then the values in the order the content file expects
        /// them, for example a hyperlink's href, title, text and target, or an email's local part,
        /// domain and suffix joined with "@" and ".".
        /// </summary>
        [Theory]
        [InlineData("<h2 style=\"color: red; \">Hi</h2>", "generic", "h2", " style=\"color: red; \"", "Hi")]
        [InlineData("<br />", "break")]
        [InlineData("<hr />", "hr")]
        [InlineData("<!--readmore-->", "readmore")]
        [InlineData("<div id=\"main\">Text</div>", "layout", " id=\"main\"", "", "Text")]
        [InlineData("<a href=\"http://a.example/\" title=\"A\" target=\"_blank\">Go</a>", "hyperlink", "http://a.example/", "A", "Go", "_blank")]
        [InlineData("<a href=\"mailto:ann@mail.example\">ann@mail.example</a>", "emaillink", "ann", "mail", "example")]
        [InlineData("ann@mail.example", "email", "ann", "mail", "example")]
        [InlineData("<li>One</li>", "listitem", "One")]
        [InlineData("<ol><li>One</li></ol>", "olist", "<li>One</li>")]
        [InlineData("<ul><li>One</li></ul>", "ulist", "<li>One</li>")]
        [InlineData("<a href=\"index.php?page=about\" title=\"About\">About</a>", "linkinternalpage", "about", "About")]
        [InlineData("<a href=\"index.php?post=news\" title=\"News\">News</a>", "linkinternalpost", "news", "News")]
        [InlineData("<img src=\"media/images/a.png\" alt=\"a.png\" />", "image", "a.png")]
        [InlineData("<audio src=\"media/sounds/a.ogg\" controls=\"controls\">a.ogg</audio>", "sound", "a.ogg")]
        [InlineData("<video src=\"media/videos/a.webm\" controls=\"controls\">a.webm</video>", "video", "a.webm")]
        [InlineData("<embed src=\"media/flashes/a.swf\" type=\"application/x-shockwave-flash\" />", "flash", "a.swf")]
        [InlineData("<a href=\"media/documents/a.pdf\">a.pdf</a>", "document", "a.pdf")]
        [InlineData("<a href=\"media/files/a.zip\">a.zip</a>", "file", "a.zip")]
        public void ShippedContentFormatsEachItemTheEditorInserts(string expected, string item, params string[] values)
        {
            // The content file name is static and is set on every case before Instance is used, so
            // the cases do not depend on which runs first.
            ContentProvider.ContentFileName = Path.Combine(OutputFolder, ContentProvider.CONTENTFILE);
            Assert.Equal(expected, ContentProvider.Instance.GetContent(item, values));
        }
    }
}
