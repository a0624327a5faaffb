/*
 * Builds entity objects from the XML answer that resultProvider currently holds. Each Provide
 * method asks it for the elements, or the single element, of one name. It then reads that
 * element's children by name through the static Read helpers, which parse numbers, booleans and
 * dates in the invariant culture. The list methods call ToList, so every entity is built during
 * the call, and a later answer in resultProvider does not change them. A missing child element or
 * a badly formed value throws from the helpers, and no partial result is returned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Kernel
{
    /// <summary>
    /// Turns the answer that the shared ResultProvider holds into entities. Each method reads the
    /// answer of one request, so it is called only after that request succeeded.
    /// </summary>
    public class EntityProvider
    {
        /// <summary>
        /// The layout is fixed: four-digit year, two-digit month, day, 24-hour hour, minute and
        /// second, separated as shown. A value without seconds or with a 'T' separator makes
        /// ParseExact throw a FormatException.
        /// </summary>
        private const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private readonly ResultProvider resultProvider;

        public EntityProvider(ResultProvider resultProvider)
        {
            this.resultProvider = resultProvider;
        }

        #region Pages
        public IEnumerable<PageItemEntity> ProvidePageItems()
        {
            // Only four of the page's fields are read here; the full set comes from ProvidePage,
            // which reads the answer of a single-page request.
            return resultProvider.GetElements("Page").Select(e => new PageItemEntity
            {
                ID = ReadUInt(e, "ID"),
                ParentID = ReadUInt(e, "ParentID"),
                Name = Read(e, "Name"),
                Title = Read(e, "Title")
            }).ToList();
        }

        public PageEntity ProvidePage()
        {
            // The page's own child elements must all be present, Counter included, or Read throws.
            XElement e = resultProvider.GetElement("Page");
            return new PageEntity
            {
                ID = ReadUInt(e, "ID"),
                ParentID = ReadUInt(e, "ParentID"),
                Name = Read(e, "Name"),
                Title = Read(e, "Title"),
                Description = Read(e, "Description"),
                TextContent = Read(e, "TextContent"),
                CreatedDate = ReadDate(e, "CreatedDate"),
                ModifiedDate = ReadDate(e, "ModifiedDate"),
                Counter = ReadUInt(e, "Counter"),
                Published = ReadBool(e, "Published"),
                AllowCommenting = ReadBool(e, "AllowCommenting"),
                ShowComments = ReadBool(e, "ShowComments"),
                ShowSubpages = ReadBool(e, "ShowSubpages"),
                ShowTitle = ReadBool(e, "ShowTitle"),
                ShowDescription = ReadBool(e, "ShowDescription"),
                ShowDate = ReadBool(e, "ShowDate"),
                ShowAuthor = ReadBool(e, "ShowAuthor"),
                Author = Read(e, "Author"),
                MetaDescription = Read(e, "MetaDescription"),
                MetaKeywords = Read(e, "MetaKeywords"),
                StyleClass = Read(e, "StyleClass")
            };
        }
        #endregion

        #region Menus
        public IEnumerable<MenuEntity> ProvideMenus()
        {
            // MenuGroup is parsed as a byte, so 0 to 255 are accepted and 256 throws an
            // OverflowException. The other fields go through CreateMenu, so this mapping and any
            // direct caller build menus the same way.
            return resultProvider.GetElements("Menu").Select(e => CreateMenu(
                ReadUInt(e, "ID"), byte.Parse(Read(e, "MenuGroup"), CultureInfo.InvariantCulture), Read(e, "Title"), Read(e, "AltText"),
                Read(e, "PageURL"), ReadUInt(e, "Ordering"), ReadBool(e, "Published"), ReadBool(e, "IsExternal"))).ToList();
        }

        /// <summary>
        /// Copies its arguments into a new MenuEntity without checking them.
        /// </summary>
        public MenuEntity CreateMenu(uint id, byte group, string title, string altText, string pageURL, uint ordering, bool published, bool isExternal)
        {
            return new MenuEntity
            {
                ID = id,
                MenuGroup = group,
                Title = title,
                AltText = altText,
                PageURL = pageURL,
                Ordering = ordering,
                Published = published,
                IsExternal = isExternal
            };
        }
        #endregion

        #region Panels
        public IEnumerable<PanelItemEntity> ProvidePanelItems()
        {
            return resultProvider.GetElements("Panel").Select(e => new PanelItemEntity { ID = ReadUInt(e, "ID"), Title = Read(e, "Title") }).ToList();
        }

        public PanelEntity ProvidePanel()
        {
            XElement e = resultProvider.GetElement("Panel");
            return new PanelEntity
            {
                ID = ReadUInt(e, "ID"),
                PageID = ReadUInt(e, "PageID"),
                PanelGroup = byte.Parse(Read(e, "PanelGroup"), CultureInfo.InvariantCulture),
                Title = Read(e, "Title"),
                TextContent = Read(e, "TextContent"),
                ShowOnSubpages = ReadBool(e, "ShowOnSubpages"),
                ShowGlobal = ReadBool(e, "ShowGlobal"),
                StyleClass = Read(e, "StyleClass")
            };
        }

        public IEnumerable<PanelModuleEntity> ProvidePanelModules()
        {
            // Each Module element yields one entity, and its Setting children become the Settings
            // dictionary.
            return resultProvider.GetElements("Module").Select(e => new PanelModuleEntity
            {
                ID = int.Parse(Read(e, "ID"), CultureInfo.InvariantCulture),
                Name = Read(e, "Name"),
                Actived = ReadBool(e, "Actived"),
                Title = Read(e, "Title"),
                Panel = byte.Parse(Read(e, "Panel"), CultureInfo.InvariantCulture),
                StyleClass = Read(e, "StyleClass"),
                IsGlobal = ReadBool(e, "IsGlobal"),
                AlwaysShow = ReadBool(e, "AlwaysShow"),
                Settings = e.Elements("Setting").ToDictionary(s => Read(s, "Name"), s => Read(s, "Value"))
            }).ToList();
        }
        #endregion

        #region Posts
        public IEnumerable<PostItemEntity> ProvidePostItems()
        {
            return resultProvider.GetElements("Post").Select(e => new PostItemEntity
            {
                ID = ReadUInt(e, "ID"),
                Name = Read(e, "Name"),
                Title = Read(e, "Title")
            }).ToList();
        }

        public PostEntity ProvidePost()
        {
            XElement e = resultProvider.GetElement("Post");
            return new PostEntity
            {
                ID = ReadUInt(e, "ID"),
                Name = Read(e, "Name"),
                Title = Read(e, "Title"),
                TextContent = Read(e, "TextContent"),
                CreatedDate = ReadDate(e, "CreatedDate"),
                ModifiedDate = ReadDate(e, "ModifiedDate"),
                Counter = ReadUInt(e, "Counter"),
                Published = ReadBool(e, "Published"),
                ShowAuthor = ReadBool(e, "ShowAuthor"),
                Author = Read(e, "Author"),
                MetaDescription = Read(e, "MetaDescription"),
                MetaKeywords = Read(e, "MetaKeywords"),
                StyleClass = Read(e, "StyleClass")
            };
        }
        #endregion

        #region Comments
        public IEnumerable<CommentEntity> ProvideComments()
        {
            // The comment ID is a ulong, and CreatedDate stays the raw string, not parsed with
            // DateFormat as it is for pages and posts.
            return resultProvider.GetElements("Comment").Select(e => new CommentEntity
            {
                ID = ulong.Parse(Read(e, "ID"), CultureInfo.InvariantCulture),
                NamePerson = Read(e, "NamePerson"),
                Email = Read(e, "Email"),
                Subject = Read(e, "Subject"),
                Message = Read(e, "Message"),
                CreatedDate = Read(e, "CreatedDate")
            }).ToList();
        }
        #endregion

        #region Theme
        public IEnumerable<ThemeElementEntity> ProvideThemeStylesheets()
        {
            return ProvideThemeElements("Stylesheet");
        }

        public IEnumerable<ThemeElementEntity> ProvideThemeScripts()
        {
            return ProvideThemeElements("Script");
        }

        public IEnumerable<string> ProvideThemeTemplate()
        {
            // XElement.Value joins the text of the element and all its descendants, so a Template
            // with child elements gives their text run together.
            return resultProvider.GetElements("Template").Select(e => e.Value).ToList();
        }

        /// <summary>
        /// Shared by the stylesheet and script lists, which differ only in the element name.
        /// Condition must be present as an element even when it is empty.
        /// </summary>
        private IEnumerable<ThemeElementEntity> ProvideThemeElements(string name)
        {
            return resultProvider.GetElements(name).Select(e => new ThemeElementEntity { Filename = Read(e, "Filename"), Condition = Read(e, "Condition") }).ToList();
        }
        #endregion

        #region Reading
        /// <summary>
        /// Element returns null for a missing child, so .Value then throws a
        /// NullReferenceException. An empty element gives "".
        /// </summary>
        private static string Read(XElement element, string name)
        {
            return element.Element(name).Value;
        }

        /// <summary>
        /// "" throws a FormatException, and a negative value or one above 4294967295 throws an
        /// OverflowException.
        /// </summary>
        private static uint ReadUInt(XElement element, string name)
        {
            return uint.Parse(Read(element, name), CultureInfo.InvariantCulture);
        }

        private static bool ReadBool(XElement element, string name)
        {
            // bool.Parse accepts "true" and "false" in any letter case, with surrounding white
            // space; "1" or "yes" throws a FormatException.
            return bool.Parse(Read(element, name));
        }

        private static DateTime ReadDate(XElement element, string name)
        {
            // The parsed DateTime has Kind Unspecified, because the text carries no time zone.
            return DateTime.ParseExact(Read(element, name), DateFormat, CultureInfo.InvariantCulture);
        }
        #endregion
    }
}
