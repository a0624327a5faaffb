/*
 * Lazily creates a single instance that loads an XML file of named content items and returns an
 * item's text, optionally filled in with string.Format. ContentFileName must be set before
 * Instance is first read, because the constructor loads the file.
 */
using System;
using System.Xml.Linq;

namespace DynamixAdmin.Library
{
	public class ContentProvider
	{
		/// <summary> 内容 XML 文档文件名称 </summary>
		public const string CONTENTFILE = "Content.xml";

        private static string contentFileName;
        public static string ContentFileName { get => contentFileName; set => contentFileName = value; }

		private ContentProvider()
		{
			xdocContent = XDocument.Load(ContentFileName);
		}

		/// <summary> Content.xml 文在本对象的 XDocument 对象 </summary>
		private XDocument xdocContent;

		private static ContentProvider internalInstance;
		public static ContentProvider Instance { get { if (internalInstance == null) internalInstance = new ContentProvider(); return internalInstance; } }

		public string PrepareContent(string content, params string[] values)
		{
			return string.Format(content, values);
		}

		/// <summary> Content.xml 内容提供者 </summary>
		public string GetContent(string itemName)
		{
			// Scans only the root's direct children and returns the first whose Name attribute
			// matches; with no match it returns an empty string, and formatting that empty string
			// also gives an empty result.
			foreach (XElement xele in xdocContent.Root.Elements())
				if (xele.Attribute("Name").Value == itemName)
					return xele.Value;
			return string.Empty;
		}

		public string GetContent(string itemName, params string[] values)
		{
			return PrepareContent(GetContent(itemName), values);
		}
	}
}
