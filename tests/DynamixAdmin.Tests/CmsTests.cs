/*
 * Drives each admin window job end to end: RequestProvider builds the request, Exchange.Send
 * passes it through WpfCommunication to an in-process CmsServer, and the answer is read back
 * through ResultProvider and EntityProvider. xUnit builds a new instance per test, so every test
 * gets its own server on a fresh port with the site's seed data, and Dispose stops it. The sign-in
 * credentials live in static RequestProvider fields and are reset in the constructor. Succeeds and
 * FailsWith turn the nullable result of Exchange.Send into assertions, the latter also checking
 * the server's error number.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Threading;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Library;
using DynamixCms;
using Xunit;

namespace DynamixAdmin.Tests
{
    /// <summary>
    /// Each job of the admin windows: the request the window sends (RequestProvider) goes through
    /// WpfCommunication to the stand-in CMS, and the answer is read as the window reads it.
    /// </summary>
    public class CmsTests : IDisposable
    {
        /// <summary>
        /// Built fresh per test, so changes one test makes to pages, menus or configuration never
        /// reach another.
        /// </summary>
        private readonly CmsServer server;
        /// <summary>
        /// Shared state: WpfCommunication stores each answer here and EntityProvider reads its
        /// entities from the same instance, so each Provide call reads the answer of the most
        /// recent Send.
        /// </summary>
        private readonly ResultProvider resultProvider = new ResultProvider();
        private readonly WpfCommunication communication;
        private readonly EntityProvider entityProvider;

        public CmsTests()
        {
            int port = ZalsaRixTests.FreePort();
            // These credentials, version and title are what the sign-in and configuration tests
            // assert against.
            server = new CmsServer(new CmsSite("PHP", "admin", "secret", "1.0.0.0", "Test Site"), port);
            server.Start();
            // WpfCommunication is tied to the dispatcher of the thread running the test.
            communication = new WpfCommunication(Dispatcher.CurrentDispatcher) { ResultProvider = resultProvider };
            // The admin endpoint is derived from the server's site URL and the platform, matching
            // the "PHP" the site was built with.
            communication.RequestUri = Core.CreateAdministratorUrl(new Uri(server.SiteUrl), Platform.PHP);
            entityProvider = new EntityProvider(resultProvider);
            // RequestProvider's credentials are static, and some tests change them, so they are
            // reset here before every test.
            RequestProvider.Username = "admin";
            RequestProvider.Password = "secret";
        }

        public void Dispose()
        {
            // xUnit calls Dispose after each test, which frees the port and drops the site's
            // state.
            server.Dispose();
        }

        /// <summary>
        /// Exchange.Send yields true on success, false on an error answer, and null when no answer
        /// came, which the failure message reports as "no answer".
        /// </summary>
        private void Succeeds(string request)
        {
            bool? status = Exchange.Send(communication, request);
            if (status != true)
                Assert.Fail(status == null ? "no answer" : "error " + communication.Exception.ErrorNumber + ": " + communication.Exception.Message);
        }

        /// <summary>
        /// Expects false rather than null, so the server must have answered with an error, and then
        /// checks its number from communication.Exception.
        /// </summary>
        private void FailsWith(int errorNumber, string request)
        {
            Assert.False(Exchange.Send(communication, request));
            Assert.Equal(errorNumber, communication.Exception.ErrorNumber);
        }

        /// <summary>
        /// Fixed dates let a later view compare them exactly, and the "&amp;" in the text checks
        /// that content survives XML escaping on the way out and back.
        /// </summary>
        private static PageEntity NewPage(string name, uint parent = 0)
        {
            return new PageEntity
            {
                ParentID = parent, Name = name, Title = name + " title", Description = "About it", TextContent = "<p>Text & more</p>",
                CreatedDate = new DateTime(2026, 1, 2, 3, 4, 0), ModifiedDate = new DateTime(2026, 2, 3, 4, 5, 0), Published = true,
                ShowTitle = true, Author = "#", MetaDescription = "", MetaKeywords = "a, b", StyleClass = ""
            };
        }

        [Fact]
        public void SigninAnswersTheSiteOrRefusesAWrongPassword()
        {
            Succeeds(RequestProvider.Signin());
            Assert.Equal("1.0.0.0", resultProvider.GetElementValue("Version"));
            Assert.Equal(Platform.PHP, Core.GetPlatform(resultProvider.GetElementValue("Platform")));
            Assert.Equal("Test Site", resultProvider.GetElementValue("Title"));
            // The server echoes back the exact SiteUrl it listens on.
            Assert.Equal(server.SiteUrl, resultProvider.GetElementValue("SiteUrl"));

            RequestProvider.Password = "wrong";
            // The same request with the wrong password must be refused with error 12.
            FailsWith(12, RequestProvider.Signin());
        }

        [Fact]
        public void ConfigurationIsReadSavedWithNewCredentialsAndReset()
        {
            Succeeds(RequestProvider.ConfigurationGet());
            var configuration = resultProvider.GetElements().ToDictionary(e => e.Name.LocalName, e => e.Value);
            // The seeded configuration answers with 26 elements, one per setting.
            Assert.Equal(26, configuration.Count);
            Assert.Equal("admin", configuration["Username"]);
            Assert.True(bool.Parse(configuration["IncludePageTitle"]));

            // The new username and password take effect at once, so the very next request with the
            // old credentials fails with 12.
            Succeeds(RequestProvider.ConfigurationSet("editor", "newpass", true, false, "Title", true, false, true, false, true,
                "Back soon.", "New Title", "web@site.example", "desc", "keys", "me", "MySql", "db", "cms", "user", "pw", "root", "rootpw",
                "Inline", "Link", false, "15"));
            FailsWith(12, RequestProvider.ConfigurationGet());
            RequestProvider.Username = "editor";
            RequestProvider.Password = "newpass";
            Succeeds(RequestProvider.ConfigurationGet());
            Assert.Equal("New Title", resultProvider.GetElementValue("SiteTitle"));
            Assert.Equal("true", resultProvider.GetElementValue("Offline"));
            Assert.Equal("15", resultProvider.GetElementValue("PostsNumber"));

            // Reset restores the title to "Test Site" and Offline to false, yet the later get
            // still signs in as "editor", so the credentials survive a reset.
            Succeeds(RequestProvider.ConfigurationReset());
            Succeeds(RequestProvider.ConfigurationGet());
            Assert.Equal("Test Site", resultProvider.GetElementValue("SiteTitle"));
            Assert.Equal("false", resultProvider.GetElementValue("Offline"));
            Assert.Equal("editor", resultProvider.GetElementValue("Username"));
        }

        [Fact]
        public void DatabaseSetupLeavesOnlyTheHomePage()
        {
            // A page and a post are added first so the setup has something to remove.
            Succeeds(RequestProvider.PageAdd(NewPage("about")));
            Succeeds(RequestProvider.PostAdd(new PostEntity { Name = "n", Title = "N", TextContent = "t", Author = "#", MetaDescription = "", MetaKeywords = "", StyleClass = "" }));
            Succeeds(RequestProvider.MaintenanceDatabaseSetup());
            Succeeds(RequestProvider.PageList());
            // Only the page with ID 1 remains after setup.
            Assert.Equal(new uint[] { 1 }, entityProvider.ProvidePageItems().Select(p => p.ID));
            Succeeds(RequestProvider.PostList());
            Assert.Empty(entityProvider.ProvidePostItems());
        }

        [Fact]
        public void PagesAreAddedListedViewedEditedAndDeleted()
        {
            Succeeds(RequestProvider.PageAdd(NewPage("about")));
            Succeeds(RequestProvider.PageList());
            // IDs are assigned by the server, so the new page is found by its name.
            PageItemEntity item = entityProvider.ProvidePageItems().Single(p => p.Name == "about");

            Succeeds(RequestProvider.PageView(item.ID));
            PageEntity page = entityProvider.ProvidePage();
            Assert.Equal("<p>Text & more</p>", page.TextContent);
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 0), page.CreatedDate);
            Assert.True(page.Published);
            // NewPage sets no ShowDate, so it stays false, and a new page's Counter starts at 0.
            Assert.False(page.ShowDate);
            Assert.Equal(0u, page.Counter);

            page.Title = "About us";
            // Moves the page under page 1, which the view after the edit confirms.
            page.ParentID = 1;
            Succeeds(RequestProvider.PageEdit(page));
            Succeeds(RequestProvider.PageView(item.ID));
            Assert.Equal("About us", entityProvider.ProvidePage().Title);
            Assert.Equal(1u, entityProvider.ProvidePage().ParentID);

            Succeeds(RequestProvider.PageDelete(item.ID));
            // Viewing the deleted page fails with 32, and deleting page 1 is refused with 33.
            FailsWith(32, RequestProvider.PageView(item.ID));
            FailsWith(33, RequestProvider.PageDelete(1));
        }

        [Fact]
        public void PostsAreAddedListedViewedEditedAndDeleted()
        {
            var post = new PostEntity
            {
                Name = "launch", Title = "Launch", TextContent = "<p>We are live</p>", CreatedDate = new DateTime(2026, 3, 4, 5, 6, 0),
                ModifiedDate = new DateTime(2026, 3, 4, 5, 6, 0), Published = true, ShowAuthor = false, Author = "Ann", MetaDescription = "m", MetaKeywords = "k", StyleClass = "s"
            };
            Succeeds(RequestProvider.PostAdd(post));
            Succeeds(RequestProvider.PostList());
            // The seeded site has no posts, so Single finds exactly the one just added.
            PostItemEntity item = entityProvider.ProvidePostItems().Single();
            Assert.Equal("launch", item.Name);

            Succeeds(RequestProvider.PostView(item.ID));
            PostEntity viewed = entityProvider.ProvidePost();
            Assert.Equal("<p>We are live</p>", viewed.TextContent);
            Assert.Equal("Ann", viewed.Author);

            viewed.Title = "Launched";
            viewed.Published = false;
            Succeeds(RequestProvider.PostEdit(viewed));
            Succeeds(RequestProvider.PostView(item.ID));
            Assert.Equal("Launched", entityProvider.ProvidePost().Title);
            Assert.False(entityProvider.ProvidePost().Published);

            Succeeds(RequestProvider.PostDelete(item.ID));
            Succeeds(RequestProvider.PostList());
            Assert.Empty(entityProvider.ProvidePostItems());
        }

        [Fact]
        public void MenusAreAddedListedEditedOrderedAndDeleted()
        {
            Succeeds(RequestProvider.MenuAdd(entityProvider.CreateMenu(0, 2, "Home", "Start", "home", 0, true, false)));
            // This menu's target is an absolute URL, and the list reports it with IsExternal.
            Succeeds(RequestProvider.MenuAdd(entityProvider.CreateMenu(0, 2, "Blog", "", "http://blog.example/", 1, true, true)));
            Succeeds(RequestProvider.MenuList());
            List<MenuEntity> menus = entityProvider.ProvideMenus().ToList();
            Assert.Equal(new[] { "Home", "Blog" }, menus.Select(m => m.Title));
            Assert.True(menus[1].IsExternal);

            menus[0].Title = "Start";
            Succeeds(RequestProvider.MenuEdit(menus[0]));
            // Swaps the order: "Blog" gets 0 and the renamed "Start" gets 1, so the next list is
            // "Blog", "Start".
            Succeeds(RequestProvider.MenuOrdering(new List<MenuOrderEntity>
            {
                new MenuOrderEntity { ID = menus[0].ID, Order = 1 },
                new MenuOrderEntity { ID = menus[1].ID, Order = 0 }
            }));
            Succeeds(RequestProvider.MenuList());
            Assert.Equal(new[] { "Blog", "Start" }, entityProvider.ProvideMenus().Select(m => m.Title));

            Succeeds(RequestProvider.MenuDelete(menus[1].ID));
            Succeeds(RequestProvider.MenuList());
            // Only the first menu is left after deleting the second.
            Assert.Equal(new[] { menus[0].ID }, entityProvider.ProvideMenus().Select(m => m.ID));
        }

        [Fact]
        public void PanelsAreAddedListedByPageViewedEditedAndDeleted()
        {
            Succeeds(RequestProvider.PageAdd(NewPage("contact")));
            Succeeds(RequestProvider.PageList());
            uint contact = entityProvider.ProvidePageItems().Single(p => p.Name == "contact").ID;
            // One panel goes on page 1 and one on the new contact page, so listing by page can be
            // told apart.
            Succeeds(RequestProvider.PanelAdd(new PanelEntity { PageID = 1, PanelGroup = 2, Title = "Welcome", TextContent = "<b>Hi</b>", ShowGlobal = true, StyleClass = "" }));
            Succeeds(RequestProvider.PanelAdd(new PanelEntity { PageID = contact, PanelGroup = 1, Title = "Address", TextContent = "Street", StyleClass = "box" }));

            Succeeds(RequestProvider.PanelList(contact));
            PanelItemEntity address = entityProvider.ProvidePanelItems().Single();
            Assert.Equal("Address", address.Title);
            // With 0 the list holds both panels, while a page ID narrows it to that page's panels.
            Succeeds(RequestProvider.PanelList(0));
            Assert.Equal(2, entityProvider.ProvidePanelItems().Count());

            Succeeds(RequestProvider.PanelView(address.ID));
            PanelEntity panel = entityProvider.ProvidePanel();
            Assert.Equal("box", panel.StyleClass);
            Assert.Equal(contact, panel.PageID);
            panel.PageID = 1;
            panel.Title = "Our address";
            Succeeds(RequestProvider.PanelEdit(panel));
            Succeeds(RequestProvider.PanelList(1));
            // After the address panel moves to page 1, that page lists "Welcome" first, then "Our
            // address".
            Assert.Equal(new[] { "Welcome", "Our address" }, entityProvider.ProvidePanelItems().Select(p => p.Title));

            Succeeds(RequestProvider.PanelDelete(address.ID));
            FailsWith(32, RequestProvider.PanelView(address.ID));
        }

        [Fact]
        public void CommentsOfAPageAreListedAndDeleted()
        {
            // Page 1 is seeded with two comments.
            Succeeds(RequestProvider.CommentList(1));
            List<CommentEntity> comments = entityProvider.ProvideComments().ToList();
            Assert.Equal(2, comments.Count);
            Assert.Equal("Ann", comments[0].NamePerson);

            Succeeds(RequestProvider.CommentDelete(new List<ulong> { comments[0].ID }));
            Succeeds(RequestProvider.CommentList(1));
            Assert.Equal(new[] { comments[1].ID }, entityProvider.ProvideComments().Select(c => c.ID));
            // Deleting a comment ID that is already gone fails with 32.
            FailsWith(32, RequestProvider.CommentDelete(new List<ulong> { comments[0].ID }));
        }

        [Fact]
        public void MediaFilesAreAddedListedViewedAndDeleted()
        {
            // A seven-byte file is uploaded; it is removed once the add has finished, and later
            // checks use the byte array in memory.
            string file = Path.GetTempFileName();
            byte[] bytes = { 0, 1, 2, 250, 255, 60, 38 };
            File.WriteAllBytes(file, bytes);
            try
            {
                Succeeds(RequestProvider.MediaAdd(MediaType.Picture, file, "logo.png"));
            }
            finally
            {
                File.Delete(file);
            }
            Succeeds(RequestProvider.MediaList(MediaType.Picture));
            var media = resultProvider.GetElements("Media").Single();
            Assert.Equal("logo.png", media.Element("Filename").Value);
            // Size is the byte count of the upload, here 7.
            Assert.Equal("7", media.Element("Size").Value);
            // A different media type lists nothing, so files are kept per type.
            Succeeds(RequestProvider.MediaList(MediaType.Document));
            Assert.Empty(resultProvider.GetElements("Media"));

            Succeeds(RequestProvider.MediaView(MediaType.Picture, "logo.png"));
            Assert.Equal("logo.png", resultProvider.GetElement("Name").Value);
            // The content comes back base64-encoded and must match the uploaded bytes exactly.
            Assert.Equal(bytes, Convert.FromBase64String(resultProvider.GetElement("Content").Value));

            Succeeds(RequestProvider.MediaDelete(MediaType.Picture, "logo.png"));
            // After deletion a view fails with 74, a second delete with 73, and an unknown media
            // type name with 70.
            FailsWith(74, RequestProvider.MediaView(MediaType.Picture, "logo.png"));
            FailsWith(73, RequestProvider.MediaDelete(MediaType.Picture, "logo.png"));
            FailsWith(70, RequestProvider.MediaList("music"));
        }

        [Fact]
        public void ThemeElementsAndTemplatesAreViewedAndEdited()
        {
            // The seeded theme has one stylesheet, one script and one template.
            Succeeds(RequestProvider.ThemeElements());
            ThemeElementEntity stylesheet = entityProvider.ProvideThemeStylesheets().Single();
            Assert.Single(entityProvider.ProvideThemeScripts());
            string template = entityProvider.ProvideThemeTemplate().Single();

            // "SKIN" with an empty name answers with theme.html.
            Succeeds(RequestProvider.ThemeElementView("SKIN", ""));
            Assert.Equal("theme.html", resultProvider.GetElement("Name").Value);
            Succeeds(RequestProvider.ThemeElementEdit("STYLESHEET", stylesheet.Filename, "body { color: red; }"));
            Succeeds(RequestProvider.ThemeElementView("STYLESHEET", stylesheet.Filename));
            Assert.Equal("body { color: red; }", resultProvider.GetElement("Content").Value);
            // A stylesheet's name asked for as "IMAGE" fails with 81, and a missing script with
            // 82.
            FailsWith(81, RequestProvider.ThemeElementView("IMAGE", stylesheet.Filename));
            FailsWith(82, RequestProvider.ThemeElementView("SCRIPT", "missing.js"));

            Succeeds(RequestProvider.ThemeTemplateEdit(template, "<main>{content}</main>"));
            Succeeds(RequestProvider.ThemeTemplateView(template));
            Assert.Equal(template, resultProvider.GetElement("Name").Value);
            Assert.Equal("<main>{content}</main>", resultProvider.GetElement("Content").Value);
            // Editing a template that does not exist fails with 83.
            FailsWith(83, RequestProvider.ThemeTemplateEdit("missing", "x"));
        }

        [Fact]
        public void ModuleSettingsAreListedAndEdited()
        {
            Succeeds(RequestProvider.ModuleList());
            // The seeded site offers one module with one setting.
            PanelModuleEntity module = entityProvider.ProvidePanelModules().Single();
            Assert.Single(module.Settings);

            module.Title = "Recent posts";
            module.Panel = 3;
            // The settings are replaced while keeping the single existing key, with only its value
            // changed to "8".
            module.Settings = new Dictionary<string, string> { { module.Settings.Keys.Single(), "8" } };
            Succeeds(RequestProvider.ModulePanelEdit(module));
            Succeeds(RequestProvider.ModuleList());
            PanelModuleEntity edited = entityProvider.ProvidePanelModules().Single();
            Assert.Equal("Recent posts", edited.Title);
            Assert.Equal((byte)3, edited.Panel);
            Assert.Equal("8", edited.Settings.Values.Single());

            // An unknown module ID is refused with error 52.
            module.ID = 99;
            FailsWith(52, RequestProvider.ModulePanelEdit(module));
        }
    }
}
