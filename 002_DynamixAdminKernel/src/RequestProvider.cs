using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Library;

namespace DynamixAdmin.Kernel {
	/// <summary>
	/// Builds each request as a single XML string carrying the stored credentials. Nothing is sent
	/// from here; callers pass the returned text on.
	/// </summary>
	public static class RequestProvider {

		#region Properties

		/// <summary>
		/// These are static, so one set of credentials is shared by every caller in the process.
		/// </summary>
		public static string Username { get; set; }
		public static string Password { get; set; }
		#endregion

		#region Constructors
		/// <summary>
		/// Starts both credentials empty, so Request throws until they are assigned.
		/// </summary>
		static RequestProvider() {
			Username = String.Empty;
			Password = String.Empty;
		}
		#endregion

		#region Methods

		/// <summary>
		/// Craft the request to send to the Handler class
		/// </summary>
		/// <param name="request">The request param (Ex. Signin)</param>
		/// <param name="dictionaryData">(optional)Dictionary with the post parameters</param>
		/// <param name="listData">(optional)List with the post parameters</param>
		/// <returns>Request string</returns>
		public static string Request(string request, Dictionary<string, object> dictionaryData = null, List<KeyValuePair<string, string>> listData = null) {
			
			// Both checks run before any XML is built, so every operation fails until the
			// credentials are set. A password of spaces only passes the second check, but a
			// username of spaces only does not.
			if (String.IsNullOrWhiteSpace(Username))
				throw new NullReferenceException("Username is empty");
			if (String.IsNullOrEmpty(Password))
				throw new NullReferenceException("Password is empty");

			// Child order is fixed: Username, Password and Request come first, then the dictionary
			// entries, then the list entries. The list form exists because it may repeat an
			// element name, which a dictionary key cannot.
			XElement element = new XElement("FenvevelDynamixRequest");
			element.Add(CreateElement("Username", Username));
			element.Add(CreateElement("Password", Password));
			// A null request name throws here, because Trim is called on it.
			element.Add(CreateElement("Request", request.Trim()));

			if (dictionaryData != null) {
				foreach (var data in dictionaryData) {
					element.Add(CreateElement(data.Key, data.Value));
				}
			}

			if (listData != null) {
				foreach (var data in listData) {
					element.Add(CreateElement(data.Key, data.Value));
				}
			}

			XDocument doc = new XDocument();
			doc.Declaration = new XDeclaration("1.0", "utf-8", "yes");
			doc.Add(element);

			// XDocument.ToString never writes the declaration, so it is prepended by hand.
			// DisableFormatting keeps the whole request on one line with no indentation whitespace
			// added between elements.
			return doc.Declaration.ToString() + doc.ToString(SaveOptions.DisableFormatting);
		}

		/// <summary>
		/// Creates an XElement with parameters specified
		/// </summary>
		/// <param name="name">The element name</param>
		/// <param name="value">The element value</param>
		/// <returns>New XElement</returns>
		private static XElement CreateElement(XName name, object value) {
			// A string value is written as escaped text and an XCData value as a CDATA section. A
			// null value adds no content, giving an empty element. The name must be a valid XML
			// name, or the XName conversion throws.
			return new XElement(name, value);
		}
		/// <summary>
		/// Creates an XCData specified
		/// </summary>
		/// <param name="content">The element value</param>
		/// <returns>New XCData</returns>
		private static object CreateCData(string content) {
			// Returns object so the result can go straight into the Dictionary<string, object>
			// payloads. XCData does not accept null content, so a null description or body throws
			// here.
			return new XCData(content);
		}

		#region Functions

		/// <summary>
		/// Authenticate client to the API
		/// </summary>
		public static string Signin() {
			// Carries only the credentials and the request name, with no extra fields.
			return Request("Signin");
		}
		/// <summary>
		/// Returns the configuration of the system
		/// </summary>
		public static string ConfigurationGet() {
			return Request("ConfigurationGet");
		}
		/// <summary>
		/// Set the configuration of the system
		/// </summary>
		public static string ConfigurationSet(string username, string password, bool offline, bool includepagetitle, string sortsubpages,
			bool showparentdescription, bool showsubpagesdescription, bool errorreporting, bool urlrewriting, bool usebaseurl,
			string offlinemessage, string sitetitle, string emailaddress, 
			string metadescription, string metakeywords, string metaauthor,
			string databasetype, string databasehost, string databasename, string databaseusername, string databasepassword, string databaseusernameadmin, string databasepasswordadmin,
			string stylesheetsreftype, string scriptsreftype, bool postslist, string postsnumber) {

			// Dictionary.Add throws on a repeated key, so each field name may appear only once.
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("AuthUsername", username);
			// A blank or whitespace-only password leaves the AuthPassword element out entirely
			// rather than sending it empty.
			if(!String.IsNullOrWhiteSpace(password))
				data.Add("AuthPassword", password);
			data.Add("Offline", Core.BooleanToString(offline));
			data.Add("IncludePageTitle", Core.BooleanToString(includepagetitle));
			data.Add("SortSubpages", sortsubpages);
			data.Add("ShowParentDescription", Core.BooleanToString(showparentdescription));
			data.Add("ShowSubpagesDescription", Core.BooleanToString(showsubpagesdescription));
			data.Add("ErrorReporting", Core.BooleanToString(errorreporting));
			data.Add("UrlRewriting", Core.BooleanToString(urlrewriting));
			data.Add("UseBaseUrl", Core.BooleanToString(usebaseurl));
			// The offline message goes as CDATA so that markup in it survives as literal text.
			data.Add("OfflineMessage", CreateCData(offlinemessage));
			data.Add("SiteTitle", sitetitle);
			data.Add("EmailAddress", emailaddress);
			data.Add("MetaDescription", metadescription);
			data.Add("MetaKeywords", metakeywords);
			data.Add("MetaAuthor", metaauthor);
			data.Add("DatabaseType", databasetype);
			data.Add("DatabaseHost", databasehost);
			data.Add("DatabaseName", databasename);
			data.Add("DatabaseUsername", databaseusername);
			data.Add("DatabasePassword", databasepassword);
			data.Add("DatabaseUsernameAdmin", databaseusernameadmin);
			data.Add("DatabasePasswordAdmin", databasepasswordadmin);
			data.Add("StylesheetsReferenceType", stylesheetsreftype);
			data.Add("ScriptsReferenceType", scriptsreftype);
			data.Add("PostsList", Core.BooleanToString(postslist));
			data.Add("PostsNumber", postsnumber);

			return Request("ConfigurationSet", data);
		}
		/// <summary>
		/// Reset the system to default settings
		/// </summary>
		public static string ConfigurationReset() {
			return Request("ConfigurationReset");
		}
		/// <summary>
		/// Setup the database structure
		/// </summary>
		public static string MaintenanceDatabaseSetup() {
			return Request("MaintenanceDatabaseSetup");
		}
		/// <summary>
		/// Gets the Pages of the system
		/// </summary>
		public static string PageList() {
			return Request("PageList");
		}
		/// <summary>
		/// Add a page to the system
		/// </summary>
		public static string PageAdd(PageEntity page) {
			// ParentID is sent as plain decimal text. The page ID is not sent when adding, only
			// when editing.
			Dictionary<string, object> data = new Dictionary<string,object>();
			data.Add("ParentID", page.ParentID.ToString());
			data.Add("Name", page.Name);
			data.Add("Title", page.Title);
			data.Add("Description", CreateCData(page.Description));
			data.Add("TextContent", CreateCData(page.TextContent));
			// The custom format has no time zone and ignores DateTime.Kind. HH is 24-hour, so
			// 2:07:09 PM is written as 14:07:09. ':' is the culture's time separator, not a
			// literal.
			data.Add("CreatedDate", page.CreatedDate.ToString("yyyy-MM-dd HH:mm:ss"));
			data.Add("ModifiedDate", page.ModifiedDate.ToString("yyyy-MM-dd HH:mm:ss"));
			data.Add("Published", Core.BooleanToString(page.Published));
			data.Add("AllowCommenting", Core.BooleanToString(page.AllowCommenting));
			data.Add("ShowComments", Core.BooleanToString(page.ShowComments));
			data.Add("ShowSubpages", Core.BooleanToString(page.ShowSubpages));
			data.Add("ShowTitle", Core.BooleanToString(page.ShowTitle));
			data.Add("ShowDescription", Core.BooleanToString(page.ShowDescription));
			data.Add("ShowDate", Core.BooleanToString(page.ShowDate));
			data.Add("ShowAuthor", Core.BooleanToString(page.ShowAuthor));
			data.Add("Author", page.Author);
			data.Add("MetaDescription", page.MetaDescription);
			data.Add("MetaKeywords", page.MetaKeywords);
			data.Add("StyleClass", page.StyleClass);
			
			return Request("PageAdd", data);
		}
		/// <summary>
		/// Gets the page details
		/// </summary>
		public static string PageView(uint pageid) {
			Dictionary<string, object> data = new Dictionary<string,object>();
			data.Add("PageID", pageid.ToString());
			
			return Request("PageView", data);
		}
		/// <summary>
		/// Edit a Page
		/// </summary>
		public static string PageEdit(PageEntity page) {
			Dictionary<string, object> data = new Dictionary<string,object>();
			// Identical to PageAdd apart from the leading ID, which selects the page to change.
			data.Add("ID", page.ID.ToString());
			data.Add("ParentID", page.ParentID.ToString());
			data.Add("Name", page.Name);
			data.Add("Title", page.Title);
			data.Add("Description", CreateCData(page.Description));
			data.Add("TextContent", CreateCData(page.TextContent));
			data.Add("CreatedDate", page.CreatedDate.ToString("yyyy-MM-dd HH:mm:ss"));
			data.Add("ModifiedDate", page.ModifiedDate.ToString("yyyy-MM-dd HH:mm:ss"));
			data.Add("Published", Core.BooleanToString(page.Published));
			data.Add("AllowCommenting", Core.BooleanToString(page.AllowCommenting));
			data.Add("ShowComments", Core.BooleanToString(page.ShowComments));
			data.Add("ShowSubpages", Core.BooleanToString(page.ShowSubpages));
			data.Add("ShowTitle", Core.BooleanToString(page.ShowTitle));
			data.Add("ShowDescription", Core.BooleanToString(page.ShowDescription));
			data.Add("ShowDate", Core.BooleanToString(page.ShowDate));
			data.Add("ShowAuthor", Core.BooleanToString(page.ShowAuthor));
			data.Add("Author", page.Author);
			data.Add("MetaDescription", page.MetaDescription);
			data.Add("MetaKeywords", page.MetaKeywords);
			data.Add("StyleClass", page.StyleClass);

			return Request("PageEdit", data);
		}
		/// <summary>
		/// Deletes a page
		/// </summary>
		public static string PageDelete(uint pageid) {
			Dictionary<string, object> data = new Dictionary<string,object>();
			data.Add("PageID", pageid.ToString());
			
			return Request("PageDelete", data);
		}
		/// <summary>
		/// Add a menu to the system
		/// </summary>
		public static string MenuAdd(MenuEntity menu) {
			Dictionary<string, object> data = new Dictionary<string,object>();
			data.Add("MenuGroup", menu.MenuGroup.ToString());
			data.Add("Title", menu.Title);
			data.Add("AltText", menu.AltText);
			data.Add("PageURL", menu.PageURL);
			data.Add("Ordering", menu.Ordering.ToString());
			data.Add("Published", Core.BooleanToString(menu.Published));
			data.Add("IsExternal", Core.BooleanToString(menu.IsExternal));

			return Request("MenuAdd", data);
		}
		/// <summary>
		/// Gets the Menu list
		/// </summary>
		public static string MenuList() {
			return Request("MenuList");
		}
		/// <summary>
		/// Edit a Menu
		/// </summary>
		public static string MenuEdit(MenuEntity menu) {
			Dictionary<string, object> data = new Dictionary<string,object>();
			// Same fields as MenuAdd, with the menu ID added first.
			data.Add("ID", menu.ID.ToString());
			data.Add("MenuGroup", menu.MenuGroup.ToString());
			data.Add("Title", menu.Title);
			data.Add("AltText", menu.AltText);
			data.Add("PageURL", menu.PageURL);
			data.Add("Ordering", menu.Ordering.ToString());
			data.Add("Published", Core.BooleanToString(menu.Published));
			data.Add("IsExternal", Core.BooleanToString(menu.IsExternal));

			return Request("MenuEdit", data);
		}
		/// <summary>
		/// Deletes a menu
		/// </summary>
		public static string MenuDelete(uint menuid) {
			Dictionary<string, object> data = new Dictionary<string,object>();
			data.Add("MenuID", menuid.ToString());
			
			return Request("MenuDelete", data);
		}
		/// <summary>
		/// Set the new order for menus
		/// </summary>
		/// <param name="listMenus">The menus to get the order</param>
		public static string MenuOrdering(List<MenuOrderEntity> listMenus) {
			List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
			foreach (var menu in listMenus) {
				// Each menu becomes one repeated Item element whose text packs both numbers, e.g.
				// ID 7 and Order 2 give "ID=7&Order=2". The '&' is escaped as "&amp;" in the XML
				// text. An empty list sends no Item elements, and a null list throws.
				list.Add(new KeyValuePair<string, string>("Item", String.Format("ID={0}&Order={1}", menu.ID, menu.Order)));
			}
			return Request("MenuOrdering", null, list);
		}
		/// <summary>
		/// Add a panel
		/// </summary>
		public static string PanelAdd(PanelEntity panel) {
			Dictionary<string, object> data = new Dictionary<string, object>();
			// Same fields as PanelEdit except for the panel ID.
			data.Add("PageID", panel.PageID.ToString());
			data.Add("PanelGroup", panel.PanelGroup.ToString());
			data.Add("Title", panel.Title);
			data.Add("TextContent", CreateCData(panel.TextContent));
			data.Add("ShowOnSubpages", Core.BooleanToString(panel.ShowOnSubpages));
			data.Add("ShowGlobal", Core.BooleanToString(panel.ShowGlobal));
			data.Add("StyleClass", panel.StyleClass);

			return Request("PanelAdd", data);
		}
		/// <summary>
		/// Gets the Panel list
		/// </summary>
		public static string PanelList(uint pageid) {
			Dictionary<string, object> data = new Dictionary<string,object>();
			data.Add("PageID", pageid.ToString());

			return Request("PanelList", data);
		}
		/// <summary>
		/// Get a Panel
		/// </summary>
		public static string PanelView(uint panelid) {
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("PanelID", panelid.ToString());

			return Request("PanelView", data);
		}
		/// <summary>
		/// Edit a Panel
		/// </summary>
		public static string PanelEdit(PanelEntity panel) {
			Dictionary<string, object> data = new Dictionary<string,object>();
			// Identical to PanelAdd apart from the leading ID.
			data.Add("ID", panel.ID.ToString());
			data.Add("PageID", panel.PageID.ToString());
			data.Add("PanelGroup", panel.PanelGroup.ToString());
			data.Add("Title", panel.Title);
			data.Add("TextContent", CreateCData(panel.TextContent));
			data.Add("ShowOnSubpages", Core.BooleanToString(panel.ShowOnSubpages));
			data.Add("ShowGlobal", Core.BooleanToString(panel.ShowGlobal));
			data.Add("StyleClass", panel.StyleClass);

			return Request("PanelEdit", data);
		}
		/// <summary>
		/// Deletes a Panel
		/// </summary>
		public static string PanelDelete(uint panelid) {
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("PanelID", panelid.ToString());

			return Request("PanelDelete", data);
		}
		public static string CommentList(uint pageid) {
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("PageID", pageid.ToString());

			return Request("CommentList", data);
		}
		public static string CommentDelete(List<ulong> listComments) {
			List<KeyValuePair<string, string>> list = new List<KeyValuePair<string, string>>();
			foreach (var comment in listComments) {
				// One CommentID element per id, in list order. A repeated id is sent twice.
				list.Add(new KeyValuePair<string, string>("CommentID", comment.ToString()));
			}
			return Request("CommentDelete", null, list);
		}
		/// <summary>
		/// Gets the PanelModule list
		/// </summary>
		public static string ModuleList() {
			return Request("ModuleList");
		}
		/// <summary>
		/// Edit a PanelModule
		/// </summary>
		public static string ModulePanelEdit(PanelModuleEntity panelmodule) {
			// A list is used instead of a dictionary because Setting repeats once per module
			// setting.
			List<KeyValuePair<string, string>> listData = new List<KeyValuePair<string, string>>();
			listData.Add(new KeyValuePair<string,string>("ID", panelmodule.ID.ToString()));
			listData.Add(new KeyValuePair<string, string>("Actived", Core.BooleanToString(panelmodule.Actived)));
			listData.Add(new KeyValuePair<string, string>("Title", panelmodule.Title));
			listData.Add(new KeyValuePair<string, string>("Panel", panelmodule.Panel.ToString()));
			listData.Add(new KeyValuePair<string, string>("StyleClass", panelmodule.StyleClass));
			listData.Add(new KeyValuePair<string, string>("IsGlobal", Core.BooleanToString(panelmodule.IsGlobal)));
			listData.Add(new KeyValuePair<string, string>("AlwaysShow", Core.BooleanToString(panelmodule.AlwaysShow)));
			// With no settings, only the fixed fields are sent.
			foreach (var setting in panelmodule.Settings) {
				// Each setting becomes a repeated Setting element, e.g. key "Count" with value 5
				// gives "Name=Count&Value=5". Key and value are inserted as they are, with no
				// escaping of '&' or '='.
				listData.Add(new KeyValuePair<string, string>("Setting", String.Format("Name={0}&Value={1}", setting.Key, setting.Value)));
			}
			return Request("ModulePanelEdit", null, listData);
		}
		/// <summary>
		/// Gets the File list of media
		/// </summary>
		/// <param name="foldername">Name of the folder</param>
		public static string MediaList(string foldername = "") {
			Dictionary<string, object> data = new Dictionary<string, object>();
			// The default empty folder name still produces a Folder element, with empty text.
			data.Add("Folder", foldername);

			return Request("MediaList", data);
		}
		/// <summary>
		/// Gets the File list of media
		/// </summary>
		/// <param name="mediatype">The Media type</param>
		public static string MediaList(MediaType mediatype) {
			// Maps the media type to a folder name through Core, then reuses the string overload.
			return MediaList(Core.GetMediaFolder(mediatype));
		}
		/// <summary>
		/// Add a media file
		/// </summary>
		/// <param name="foldername">The name of folder</param>
		/// <param name="sourcefile">The source file</param>
		/// <param name="filename">The filename</param>
		public static string MediaAdd(string foldername, string sourcefile, string filename) {
			Dictionary<string, object> dic = new Dictionary<string, object>();
			// Folder and Filename are sent exactly as given, with no trimming or path checks here.
			dic.Add("Folder", foldername);
			dic.Add("Filename", filename);
			// The whole file is read into memory and grows by about 4/3 as Base64, so 3000 bytes
			// become 4000 characters. Read errors surface here, before Request checks the
			// credentials.
			dic.Add("Content", Convert.ToBase64String(System.IO.File.ReadAllBytes(sourcefile)));

			return Request("MediaAdd", dic);
		}
		/// <summary>
		/// Add a media file
		/// </summary>
		/// <param name="mediatype">The Media type destination</param>
		/// <param name="sourcefile">The source file</param>
		/// <param name="filename">The filename</param>
		public static string MediaAdd(MediaType mediatype, string sourcefile, string filename) {
			// Same as the string overload once Core has resolved the folder for the media type.
			return MediaAdd(Core.GetMediaFolder(mediatype), sourcefile, filename);
		}
		/// <summary>
		/// Delete a media file
		/// </summary>
		/// <param name="foldername">The name of folder</param>
		/// <param name="filename">The filename</param>
		public static string MediaDelete(string foldername, string filename) {
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add("Folder", foldername);
			dic.Add("Filename", filename);

			return Request("MediaDelete", dic);
		}
		/// <summary>
		/// Delete a media file
		/// </summary>
		/// <param name="mediatype">The Media type destination</param>
		/// <param name="filename">The filename</param>
		public static string MediaDelete(MediaType mediatype, string filename) {
			return MediaDelete(Core.GetMediaFolder(mediatype), filename);
		}
		/// <summary>
		/// Gets the content of the media
		/// </summary>
		/// <param name="foldername">The name of folder</param>
		/// <param name="filename">The filename</param>
		public static string MediaView(string foldername, string filename) {
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add("Folder", foldername);
			dic.Add("Filename", filename);

			return Request("MediaView", dic);
		}
		/// <summary>
		/// Gets the content of the media
		/// </summary>
		/// <param name="mediatype">The Media type</param>
		/// <param name="filename">The filename</param>
		public static string MediaView(MediaType mediatype, string filename) {
			return MediaView(Core.GetMediaFolder(mediatype), filename);
		}
		/// <summary>
		/// Gets the theme elements
		/// </summary>
		public static string ThemeElements() {
			return Request("ThemeElements");
		}
		/// <summary>
		/// Gets the content of the theme element
		/// </summary>
		/// <param name="elementType">Type of the element</param>
		/// <param name="elementName">The name of the element</param>
		public static string ThemeElementView(string elementType, string elementName) {
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add("ElementType", elementType);
			// The element name is sent under the Filename tag, not under a name tag of its own.
			dic.Add("Filename", elementName);

			return Request("ThemeElementView", dic);
		}
		/// <summary>
		/// Sets the content of the theme element
		/// </summary>
		/// <param name="elementType">Type of the element</param>
		/// <param name="elementName">The name of the element</param>
		/// <param name="content">The content</param>
		public static string ThemeElementEdit(string elementType, string elementName, string content) {
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add("ElementType", elementType);
			dic.Add("Filename", elementName);
			// Theme content goes as CDATA so markup in it is kept as literal text rather than
			// parsed.
			dic.Add("Content", CreateCData(content));

			return Request("ThemeElementEdit", dic);
		}
		/// <summary>
		/// Gets the Theme Template content
		/// </summary>
		/// <param name="templateName">The name of the template</param>
		public static string ThemeTemplateView(string templateName) {
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add("Filename", templateName);

			return Request("ThemeTemplateView", dic);
		}
		/// <summary>
		/// Sets the Theme Template content
		/// </summary>
		/// <param name="templateName">The name of the template</param>
		/// <param name="content">The content</param>
		public static string ThemeTemplateEdit(string templateName, string content) {
			Dictionary<string, object> dic = new Dictionary<string, object>();
			dic.Add("Filename", templateName);
			// Template text is wrapped in CDATA like theme element content.
			dic.Add("Content", CreateCData(content));

			return Request("ThemeTemplateEdit", dic);
		}

		public static string PostList() {
			return Request("PostList");
		}
		/// <summary>
		/// Add a post
		/// </summary>
		public static string PostAdd(PostEntity post) {
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("Name", post.Name);
			data.Add("Title", post.Title);
			data.Add("TextContent", CreateCData(post.TextContent));
			// Dates use the same pattern as pages: 24-hour time, no time zone.
			data.Add("CreatedDate", post.CreatedDate.ToString("yyyy-MM-dd HH:mm:ss"));
			data.Add("ModifiedDate", post.ModifiedDate.ToString("yyyy-MM-dd HH:mm:ss"));
			data.Add("Published", Core.BooleanToString(post.Published));
			data.Add("ShowAuthor", Core.BooleanToString(post.ShowAuthor));
			data.Add("Author", post.Author);
			data.Add("MetaDescription", post.MetaDescription);
			data.Add("MetaKeywords", post.MetaKeywords);
			data.Add("StyleClass", post.StyleClass);

			return Request("PostAdd", data);
		}
		/// <summary>
		/// Edit a Post
		/// </summary>
		public static string PostEdit(PostEntity post) {
			Dictionary<string, object> data = new Dictionary<string, object>();
			// Identical to PostAdd apart from the leading ID.
			data.Add("ID", post.ID.ToString());
			data.Add("Name", post.Name);
			data.Add("Title", post.Title);
			data.Add("TextContent", CreateCData(post.TextContent));
			data.Add("CreatedDate", post.CreatedDate.ToString("yyyy-MM-dd HH:mm:ss"));
			data.Add("ModifiedDate", post.ModifiedDate.ToString("yyyy-MM-dd HH:mm:ss"));
			data.Add("Published", Core.BooleanToString(post.Published));
			data.Add("ShowAuthor", Core.BooleanToString(post.ShowAuthor));
			data.Add("Author", post.Author);
			data.Add("MetaDescription", post.MetaDescription);
			data.Add("MetaKeywords", post.MetaKeywords);
			data.Add("StyleClass", post.StyleClass);

			return Request("PostEdit", data);
		}
		/// <summary>
		/// Gets the post details
		/// </summary>
		/// <param name="postid">The id to get</param>
		public static string PostView(uint postid) {
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("PostID", postid.ToString());

			return Request("PostView", data);
		}
		/// <summary>
		/// Deletes a Post
		/// </summary>
		/// <param name="postid">The id of the post to delete</param>
		public static string PostDelete(uint postid) {
			Dictionary<string, object> data = new Dictionary<string, object>();
			data.Add("PostID", postid.ToString());

			return Request("PostDelete", data);
		}
		#endregion

		#endregion
	}
}
