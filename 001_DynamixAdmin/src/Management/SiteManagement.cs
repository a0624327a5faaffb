/*
 * Keeps the list of configured sites in a static list and reads it from, and writes it to, the XML
 * file named by the static SiteFileName. The constructor loads the file and empties the shared
 * list, so SiteFileName must be set first. Load then adds one entry for each child of the root
 * element, and Save replaces the root's children with one Site element for each list entry.
 * CreateSite and the platform converters turn attribute text into entities and back.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using DynamixAdmin.Kernel.Library;

namespace DynamixAdmin.Management
{
   internal class SiteManagement
   {
      public const string SITEFILE = "Sites.xml";

      #region Members

      /// <summary>
      /// Static, so it is shared by every instance. Each constructor call empties it.
      /// </summary>
      internal static List<SiteEntity> SiteList;

      private XDocument xdocSites;
      private static string siteFile;
      private SiteEntity activeSite;

      #endregion // Members

      #region Properties

      /// <summary>
      /// Gets the name of the site file.
      /// </summary>
      /// <value>
      /// The name of the file.
      /// </value>
      public static string SiteFileName
      {
         get { return siteFile; }
         set { siteFile = value; }
      }

      #endregion Properties

      #region Constructors

      public SiteManagement()
      {
         SiteList = new List<SiteEntity>();

         // XDocument.Load throws when the file is missing or is not well-formed XML.
         xdocSites = XDocument.Load(SiteFileName);
      }

      #endregion // Constructors

      /// <summary>
      /// Gets or sets the active site
      /// </summary>
      /// <value>
      /// The active site
      /// </value>
      public SiteEntity ActiveSite
      {
         get { return activeSite; }
         set { activeSite = value; }
      }

      /// <summary>
      /// Gets the <see cref="SiteEntity"/> at the specified index.
      /// </summary>
      /// <value>
      /// The <see cref="SiteEntity"/>.
      /// </value>
      public SiteEntity this[int index]
      {
         get
         {
            return SiteList[index];
         }
      }

      #region Methods

      /// <summary>
      /// Adds entries to the list without clearing it first, so calling Load twice without
      /// ClearSiteList holds each site twice. Each element must have all five attributes; a missing
      /// one makes .Value throw NullReferenceException.
      /// </summary>
      public void Load()
      {
         foreach (XElement site in xdocSites.Root.Elements())
         {
            AddSite(
               site.Attribute("Name").Value,
               site.Attribute("Url").Value,
               site.Attribute("Username").Value,
               site.Attribute("Password").Value,
               site.Attribute("Platform").Value
            );
         }
      }

      public void Save()
      {
         // RemoveAll also removes any attributes on the root element, not just its children,
         // before the list is written back.
         xdocSites.Root.RemoveAll();
         foreach (SiteEntity site in this.GetSites())
         {
            xdocSites.Root.Add(
               new XElement("Site",
                  new XAttribute("Name", site.Name),
                  new XAttribute("Url", ConvertUrlToString(site.Url)),
                  new XAttribute("Username", site.Username),
                  new XAttribute("Password", site.Password),
                  new XAttribute("Platform", ConvertPlatformToString(site.Platform))
               )
            );
         }
         xdocSites.Save(SiteFileName);
      }

      public void AddSite(string name, string url, string username, string password, string platform)
      {
         SiteEntity site = CreateSite(name, url, username, password, platform);

         SiteList.Add(site);
      }

      public void AddSite(SiteEntity site)
      {
         SiteList.Add(site);
      }

      public void AddSite(IEnumerable<SiteEntity> sites)
      {
         foreach (SiteEntity site in sites)
         {
            AddSite(site);
         }
      }

      public static SiteEntity CreateSite(string name, string url, string username, string password, string platform)
      {
         string strUrl = url.Trim();
         if (!strUrl.EndsWith("/"))
         {
            strUrl += "/";
         }
         return new SiteEntity
         {
            Name = name.Trim(),
            Url = new Uri(strUrl, UriKind.Absolute),
            Username = username.Trim(),
            Password = password.Trim(),
            Platform = ConvertPlatformFromString(platform)
         };
      }

      public IEnumerable<SiteEntity> GetSites()
      {
         foreach (SiteEntity site in SiteList)
         {
            yield return site;
         }
      }

      public void ClearSiteList() { SiteList.Clear(); }
      public static string ConvertUrlToString(Uri url) { return url.AbsoluteUri; }

      #endregion // Methods

      #region Platform

      /// <summary>
      /// A Platform value with no case is written as an empty string. That empty string is read
      /// back as PHP.
      /// </summary>
      public static string ConvertPlatformToString(Platform platform)
      {
         switch (platform)
         {
            case Platform.PHP:
               return "PHP";

            case Platform.ASPNET:
               return "ASP.NET";
         }

         return "";
      }

      /// <summary>
      /// The match ignores case, so "asp.net" gives ASPNET. Any other text gives PHP, and a null
      /// string throws.
      /// </summary>
      public static Platform ConvertPlatformFromString(string platform)
      {
         switch (platform.ToUpperInvariant())
         {
            case "PHP":
               return Platform.PHP;

            case "ASP.NET":
               return Platform.ASPNET;
         }

         return Platform.PHP;
      }

      #endregion Platform
   }
}
