// Stand-in for the Dynamix CMS's admin handler: the site it keeps in memory and the answer to each
// request of the admin protocol (shared PROTOCOL.md). It starts as a fresh site and does the work
// for real: new IDs, stored fields, deletes, ordering, files, credentials.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace DynamixCms
{
    public class CmsSite
    {
        private const string Header = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";

        private static readonly string[] PageFields = { "ParentID", "Name", "Title", "Description", "TextContent", "CreatedDate", "ModifiedDate", "Published",
            "AllowCommenting", "ShowComments", "ShowSubpages", "ShowTitle", "ShowDescription", "ShowDate", "ShowAuthor", "Author", "MetaDescription", "MetaKeywords", "StyleClass" };
        private static readonly string[] PostFields = { "Name", "Title", "TextContent", "CreatedDate", "ModifiedDate", "Published", "ShowAuthor", "Author",
            "MetaDescription", "MetaKeywords", "StyleClass" };
        private static readonly string[] MenuFields = { "MenuGroup", "Title", "AltText", "PageURL", "Ordering", "Published", "IsExternal" };
        private static readonly string[] PanelFields = { "PageID", "PanelGroup", "Title", "TextContent", "ShowOnSubpages", "ShowGlobal", "StyleClass" };
        private static readonly string[] ModuleFields = { "Actived", "Title", "Panel", "StyleClass", "IsGlobal", "AlwaysShow" };
        private static readonly string[] MediaFolders = { "images", "sounds", "videos", "flashes", "documents", "files" };
        private static readonly HashSet<string> NumberFields = new HashSet<string> { "ParentID", "MenuGroup", "Ordering", "PageID", "PanelGroup", "Panel" };
        private static readonly HashSet<string> BooleanFields = new HashSet<string> { "Published", "AllowCommenting", "ShowComments", "ShowSubpages", "ShowTitle",
            "ShowDescription", "ShowDate", "ShowAuthor", "IsExternal", "ShowOnSubpages", "ShowGlobal", "Actived", "IsGlobal", "AlwaysShow", "Offline", "IncludePageTitle",
            "ShowParentDescription", "ShowSubpagesDescription", "ErrorReporting", "UrlRewriting", "UseBaseUrl", "PostsList" };

        private readonly object sync = new object();
        private readonly string platform;
        private readonly string version;
        private readonly string title;
        private string username;
        private string password;
        private Dictionary<string, string> configuration;
        private Table pages, posts, menus, panels;
        private SortedDictionary<ulong, Dictionary<string, string>> comments;
        private ulong nextCommentID;
        private readonly Dictionary<string, string> module = new Dictionary<string, string>();
        private Dictionary<string, string> moduleSettings;
        private readonly Dictionary<string, SortedDictionary<string, byte[]>> media = MediaFolders.ToDictionary(folder => folder, folder => new SortedDictionary<string, byte[]>());
        private string skin = "<html><head>{stylesheets}{scripts}</head><body>{content}</body></html>";
        private readonly List<ThemeFile> stylesheets = new List<ThemeFile> { new ThemeFile { Filename = "style.css", Condition = "", Content = "body { margin: 0; }" } };
        private readonly List<ThemeFile> scripts = new List<ThemeFile> { new ThemeFile { Filename = "site.js", Condition = "", Content = "// site script" } };
        private readonly SortedDictionary<string, string> templates = new SortedDictionary<string, string> { { "page", "<div class=\"page\">{title}{content}</div>" } };

        public CmsSite(string platform, string username, string password, string version, string title)
        {
            this.platform = platform;
            this.username = username;
            this.password = password;
            this.version = version;
            this.title = title;
            configuration = DefaultConfiguration();
            SetUpContent();
            module["Name"] = "latest-posts";
            module["Actived"] = "true";
            module["Title"] = "Latest posts";
            module["Panel"] = "1";
            module["StyleClass"] = "";
            module["IsGlobal"] = "true";
            module["AlwaysShow"] = "false";
            moduleSettings = new Dictionary<string, string> { { "Count", "5" } };
        }

        /// <summary>
        /// The site's own address, given in Signin.
        /// </summary>
        public string SiteUrl { get; set; }

        #region Fresh site
        private Dictionary<string, string> DefaultConfiguration()
        {
            return new Dictionary<string, string>
            {
                { "Offline", "false" }, { "IncludePageTitle", "true" }, { "SortSubpages", "Priority" }, { "ShowParentDescription", "false" },
                { "ShowSubpagesDescription", "true" }, { "ErrorReporting", "false" }, { "UrlRewriting", "true" }, { "UseBaseUrl", "true" },
                { "OfflineMessage", title + " web site is down and offline for update and maintenance, Please check back again soon." },
                { "SiteTitle", title }, { "EmailAddress", "webmaster@localhost.test" }, { "MetaDescription", "" }, { "MetaKeywords", "" }, { "MetaAuthor", title },
                { "DatabaseType", "MySql" }, { "DatabaseHost", "localhost" }, { "DatabaseName", "dynamix" }, { "DatabaseUsername", "dynamix" },
                { "DatabasePassword", "" }, { "DatabaseUsernameAdmin", "dynamix" }, { "DatabasePasswordAdmin", "" },
                { "StylesheetsReferenceType", "Link" }, { "ScriptsReferenceType", "Link" }, { "PostsList", "true" }, { "PostsNumber", "10" }
            };
        }

        /// <summary>
        /// The home page (ID 1) with two visitors' comments, and nothing else.
        /// </summary>
        private void SetUpContent()
        {
            pages = new Table("Page", PageFields, true);
            posts = new Table("Post", PostFields, true);
            menus = new Table("Menu", MenuFields, false);
            panels = new Table("Panel", PanelFields, false);
            string now = DateTime.Now.ToString(DateFormat, CultureInfo.InvariantCulture);
            var home = PageFields.ToDictionary(field => field, field => BooleanFields.Contains(field) ? "true" : "");
            home["ParentID"] = "0";
            home["Name"] = "home";
            home["Title"] = "Home";
            home["TextContent"] = "<p>Welcome.</p>";
            home["CreatedDate"] = home["ModifiedDate"] = now;
            pages.Add(home);
            comments = new SortedDictionary<ulong, Dictionary<string, string>>();
            nextCommentID = 1;
            AddComment(1, "Ann", "ann@mail.example", "Hello", "Nice site.", now);
            AddComment(1, "Bob", "bob@mail.example", "Question", "When is the next post?", now);
        }

        private void AddComment(uint pageID, string name, string email, string subject, string message, string date)
        {
            comments[nextCommentID++] = new Dictionary<string, string>
            {
                { "PageID", pageID.ToString(CultureInfo.InvariantCulture) }, { "NamePerson", name }, { "Email", email },
                { "Subject", subject }, { "Message", message }, { "CreatedDate", date }
            };
        }
        #endregion

        /// <summary>
        /// The answer to one request body.
        /// </summary>
        public string Handle(string body)
        {
            lock (sync)
            {
                try
                {
                    object[] content = Dispatch(body);
                    return Header + new XElement("FenvevelDynamixResponse", new XAttribute("Status", "OK"), content).ToString(SaveOptions.DisableFormatting);
                }
                catch (CmsError error)
                {
                    return Header + new XElement("FenvevelDynamixResponse", new XAttribute("Status", "FAILED"),
                        new XElement("Error", error.Number), new XElement("Message", error.Message)).ToString(SaveOptions.DisableFormatting);
                }
            }
        }

        private object[] Dispatch(string body)
        {
            XElement request;
            try
            {
                request = XDocument.Parse(body).Root;
            }
            catch (XmlException)
            {
                throw new CmsError(10, "The request is not XML.");
            }
            if (request.Name.LocalName != "FenvevelDynamixRequest")
                throw new CmsError(11, "");
            string name = (string)request.Element("Request");
            if (string.IsNullOrWhiteSpace(name))
                throw new CmsError(9, "");
            if ((string)request.Element("Username") != username || (string)request.Element("Password") != password)
                throw new CmsError(12, "");

            switch (name)
            {
                case "Signin":
                    return new object[] { new XElement("Version", version), new XElement("Platform", platform), new XElement("Title", configuration["SiteTitle"]), new XElement("SiteUrl", SiteUrl) };
                case "ConfigurationGet":
                    return new object[] { new XElement("Username", username), configuration.Select(setting => new XElement(setting.Key, setting.Value)) };
                case "ConfigurationSet":
                    return ConfigurationSet(request);
                case "ConfigurationReset":
                    configuration = DefaultConfiguration();
                    return None;
                case "MaintenanceDatabaseSetup":
                    SetUpContent();
                    return None;

                case "PageList":
                    return pages.Rows.Keys.Select(id => pages.ToElement(id, "ParentID", "Name", "Title")).ToArray();
                case "PageView":
                    return new object[] { pages.ToElement(UInt(request, "PageID"), PageFields.Concat(new[] { "Counter" }).ToArray()) };
                case "PageAdd":
                    pages.Add(Read(request, PageFields));
                    return None;
                case "PageEdit":
                    pages.Edit(UInt(request, "ID"), Read(request, PageFields));
                    return None;
                case "PageDelete":
                    return PageDelete(UInt(request, "PageID"));

                case "PostList":
                    return posts.Rows.Keys.Select(id => posts.ToElement(id, "Name", "Title")).ToArray();
                case "PostView":
                    return new object[] { posts.ToElement(UInt(request, "PostID"), PostFields.Concat(new[] { "Counter" }).ToArray()) };
                case "PostAdd":
                    posts.Add(Read(request, PostFields));
                    return None;
                case "PostEdit":
                    posts.Edit(UInt(request, "ID"), Read(request, PostFields));
                    return None;
                case "PostDelete":
                    posts.Delete(UInt(request, "PostID"));
                    return None;

                case "MenuList":
                    return menus.Rows.OrderBy(row => int.Parse(row.Value["MenuGroup"])).ThenBy(row => uint.Parse(row.Value["Ordering"])).ThenBy(row => row.Key)
                        .Select(row => menus.ToElement(row.Key, MenuFields)).ToArray();
                case "MenuAdd":
                    menus.Add(Read(request, MenuFields));
                    return None;
                case "MenuEdit":
                    menus.Edit(UInt(request, "ID"), Read(request, MenuFields));
                    return None;
                case "MenuDelete":
                    menus.Delete(UInt(request, "MenuID"));
                    return None;
                case "MenuOrdering":
                    return MenuOrdering(request);

                case "PanelList":
                    uint pageID = UInt(request, "PageID");
                    return panels.Rows.Where(row => pageID == 0 || row.Value["PageID"] == pageID.ToString(CultureInfo.InvariantCulture))
                        .Select(row => panels.ToElement(row.Key, "Title")).ToArray();
                case "PanelView":
                    return new object[] { panels.ToElement(UInt(request, "PanelID"), PanelFields) };
                case "PanelAdd":
                    panels.Add(Read(request, PanelFields));
                    return None;
                case "PanelEdit":
                    panels.Edit(UInt(request, "ID"), Read(request, PanelFields));
                    return None;
                case "PanelDelete":
                    panels.Delete(UInt(request, "PanelID"));
                    return None;

                case "CommentList":
                    string page = UInt(request, "PageID").ToString(CultureInfo.InvariantCulture);
                    return comments.Where(comment => comment.Value["PageID"] == page).Select(comment => new XElement("Comment", new XElement("ID", comment.Key),
                        new[] { "NamePerson", "Email", "Subject", "Message", "CreatedDate" }.Select(field => new XElement(field, comment.Value[field])))).ToArray();
                case "CommentDelete":
                    return CommentDelete(request);

                case "ModuleList":
                    return new object[] { new XElement("Module", new XElement("ID", 1), module.Select(field => new XElement(field.Key, field.Value)),
                        moduleSettings.Select(setting => new XElement("Setting", new XElement("Name", setting.Key), new XElement("Value", setting.Value)))) };
                case "ModulePanelEdit":
                    return ModulePanelEdit(request);

                case "MediaList":
                    return Folder(request).Select(file => new XElement("Media", new XElement("Filename", file.Key), new XElement("Size", file.Value.Length))).ToArray();
                case "MediaAdd":
                    return MediaAdd(request);
                case "MediaDelete":
                    if (!Folder(request).Remove(Field(request, "Filename")))
                        throw new CmsError(73, "");
                    return None;
                case "MediaView":
                    string filename = Field(request, "Filename");
                    byte[] bytes;
                    if (!Folder(request).TryGetValue(filename, out bytes))
                        throw new CmsError(74, "");
                    return new object[] { new XElement("Name", filename), new XElement("Content", Convert.ToBase64String(bytes)) };

                case "ThemeElements":
                    return stylesheets.Select(file => file.ToElement("Stylesheet")).Concat(scripts.Select(file => file.ToElement("Script")))
                        .Concat(templates.Keys.Select(template => new XElement("Template", template))).ToArray();
                case "ThemeElementView":
                case "ThemeElementEdit":
                    return ThemeElement(request, name == "ThemeElementEdit");
                case "ThemeTemplateView":
                case "ThemeTemplateEdit":
                    return ThemeTemplate(request, name == "ThemeTemplateEdit");

                default:
                    throw new CmsError(9, "Unknown request " + name);
            }
        }

        private static readonly object[] None = new object[0];

        #region Requests
        private object[] ConfigurationSet(XElement request)
        {
            var changed = configuration.Keys.ToDictionary(key => key, key => Field(request, key));
            foreach (string key in BooleanFields.Where(changed.ContainsKey))
                Boolean(changed[key]);
            string newUsername = Field(request, "AuthUsername");
            if (string.IsNullOrWhiteSpace(newUsername))
                throw new CmsError(21, "The username can't be empty.");
            configuration = changed;
            username = newUsername;
            if (request.Element("AuthPassword") != null)
                password = request.Element("AuthPassword").Value;
            return None;
        }

        private object[] PageDelete(uint id)
        {
            if (id == 1)
                throw new CmsError(33, "The home page can't be deleted.");
            pages.Delete(id);
            string page = id.ToString(CultureInfo.InvariantCulture);
            foreach (ulong comment in comments.Where(c => c.Value["PageID"] == page).Select(c => c.Key).ToList())
                comments.Remove(comment);
            foreach (uint panel in panels.Rows.Where(p => p.Value["PageID"] == page).Select(p => p.Key).ToList())
                panels.Delete(panel);
            return None;
        }

        private object[] MenuOrdering(XElement request)
        {
            var orders = request.Elements("Item").Select(item => Pairs(item.Value, "ID", "Order")).ToList();
            foreach (var order in orders)
                menus.Get(Number(order[0]));
            foreach (var order in orders)
                menus.Get(Number(order[0]))["Ordering"] = Number(order[1]).ToString(CultureInfo.InvariantCulture);
            return None;
        }

        private object[] CommentDelete(XElement request)
        {
            var ids = request.Elements("CommentID").Select(element => { ulong id; if (!ulong.TryParse(element.Value, out id)) throw new CmsError(15, ""); return id; }).ToList();
            if (ids.Any(id => !comments.ContainsKey(id)))
                throw new CmsError(32, "");
            foreach (ulong id in ids)
                comments.Remove(id);
            return None;
        }

        private object[] ModulePanelEdit(XElement request)
        {
            if (Field(request, "ID") != "1")
                throw new CmsError(52, "");
            Dictionary<string, string> fields = Read(request, ModuleFields);
            var settings = request.Elements("Setting").Select(setting => Pairs(setting.Value, "Name", "Value")).ToDictionary(pair => pair[0], pair => pair[1]);
            foreach (var field in fields)
                module[field.Key] = field.Value;
            moduleSettings = settings;
            return None;
        }

        private object[] MediaAdd(XElement request)
        {
            SortedDictionary<string, byte[]> folder = Folder(request);
            string filename = Field(request, "Filename");
            byte[] content;
            try
            {
                content = Convert.FromBase64String(Field(request, "Content"));
            }
            catch (FormatException)
            {
                throw new CmsError(15, "Content is not base64.");
            }
            if (filename.Trim().Length == 0 || filename.IndexOfAny(new[] { '/', '\\', ':' }) >= 0 || filename.StartsWith("."))
                throw new CmsError(72, "Invalid file name.");
            folder[filename] = content;
            return None;
        }

        /// <summary>
        /// Views or edits the skin, a stylesheet or a script.
        /// </summary>
        private object[] ThemeElement(XElement request, bool edit)
        {
            string type = Field(request, "ElementType");
            string filename = Field(request, "Filename");
            if (type == "SKIN")
            {
                if (edit)
                    skin = Field(request, "Content");
                return edit ? None : new object[] { new XElement("Name", "theme.html"), new XElement("Content", skin) };
            }
            List<ThemeFile> files = type == "STYLESHEET" ? stylesheets : type == "SCRIPT" ? scripts : null;
            if (files == null)
                throw new CmsError(81, "");
            ThemeFile file = files.FirstOrDefault(f => f.Filename == filename);
            if (file == null)
                throw new CmsError(edit ? 83 : 82, "");
            if (edit)
                file.Content = Field(request, "Content");
            return edit ? None : new object[] { new XElement("Name", file.Filename), new XElement("Content", file.Content) };
        }

        private object[] ThemeTemplate(XElement request, bool edit)
        {
            string filename = Field(request, "Filename");
            if (!templates.ContainsKey(filename))
                throw new CmsError(edit ? 83 : 82, "");
            if (!edit)
                return new object[] { new XElement("Name", filename), new XElement("Content", templates[filename]) };
            templates[filename] = Field(request, "Content");
            return None;
        }
        #endregion

        #region Reading requests
        private static string Field(XElement request, string name)
        {
            XElement field = request.Element(name);
            if (field == null)
                throw new CmsError(15, "Element " + name + " is missing.");
            return field.Value;
        }

        private static uint UInt(XElement request, string name)
        {
            return Number(Field(request, name));
        }

        private static uint Number(string text)
        {
            uint number;
            if (!uint.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out number))
                throw new CmsError(15, "'" + text + "' is not a number.");
            return number;
        }

        private static void Boolean(string text)
        {
            bool value;
            if (!bool.TryParse(text, out value))
                throw new CmsError(15, "'" + text + "' is not a boolean.");
        }

        /// <summary>
        /// The named fields of a request, each checked for its kind.
        /// </summary>
        private static Dictionary<string, string> Read(XElement request, string[] fields)
        {
            var row = fields.ToDictionary(field => field, field => Field(request, field));
            foreach (var field in row)
            {
                DateTime date;
                if (NumberFields.Contains(field.Key))
                    Number(field.Value);
                else if (BooleanFields.Contains(field.Key))
                    Boolean(field.Value);
                else if (field.Key.EndsWith("Date") && !DateTime.TryParseExact(field.Value, DateFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out date))
                    throw new CmsError(15, "'" + field.Value + "' is not a date.");
            }
            return row;
        }

        /// <summary>
        /// Reads "first=a&amp;second=b" into { a, b }.
        /// </summary>
        private static string[] Pairs(string text, string first, string second)
        {
            string[] parts = text.Split(new[] { '&' }, 2);
            if (parts.Length != 2 || !parts[0].StartsWith(first + "=") || !parts[1].StartsWith(second + "="))
                throw new CmsError(15, "'" + text + "' is malformed.");
            return new[] { parts[0].Substring(first.Length + 1), parts[1].Substring(second.Length + 1) };
        }

        private SortedDictionary<string, byte[]> Folder(XElement request)
        {
            SortedDictionary<string, byte[]> folder;
            if (!media.TryGetValue(Field(request, "Folder"), out folder))
                throw new CmsError(70, "Unknown media folder.");
            return folder;
        }
        #endregion

        #region Store
        /// <summary>
        /// Rows of named fields by ID; IDs are never given twice.
        /// </summary>
        private class Table
        {
            private readonly string element;
            private readonly string[] fields;
            private readonly bool counted;
            private uint nextID = 1;
            public readonly SortedDictionary<uint, Dictionary<string, string>> Rows = new SortedDictionary<uint, Dictionary<string, string>>();

            public Table(string element, string[] fields, bool counted)
            {
                this.element = element;
                this.fields = fields;
                this.counted = counted;
            }

            public void Add(Dictionary<string, string> row)
            {
                if (counted)
                    row["Counter"] = "0";
                Rows[nextID++] = row;
            }

            public void Edit(uint id, Dictionary<string, string> row)
            {
                foreach (string field in fields)
                    Get(id)[field] = row[field];
            }

            public void Delete(uint id)
            {
                Get(id);
                Rows.Remove(id);
            }

            public Dictionary<string, string> Get(uint id)
            {
                Dictionary<string, string> row;
                if (!Rows.TryGetValue(id, out row))
                    throw new CmsError(32, string.Format("{0} {1} does not exist.", element, id));
                return row;
            }

            public XElement ToElement(uint id, params string[] names)
            {
                Dictionary<string, string> row = Get(id);
                return new XElement(element, new XElement("ID", id), names.Select(name => new XElement(name, row[name])));
            }
        }

        private class ThemeFile
        {
            public string Filename;
            public string Condition;
            public string Content;

            public XElement ToElement(string name)
            {
                return new XElement(name, new XElement("Filename", Filename), new XElement("Condition", Condition));
            }
        }

        private class CmsError : Exception
        {
            public CmsError(int number, string message)
                : base(message)
            {
                Number = number;
            }

            public int Number { get; private set; }
        }
        #endregion
    }
}
