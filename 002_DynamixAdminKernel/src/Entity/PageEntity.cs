/*
 * Plain data holder for one page, with no logic. The Show flags and AllowCommenting are separate
 * switches carried to and from the site.
 */
using System;

namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A page of the site, as PageView returns it and PageAdd / PageEdit send it.
    /// </summary>
    public class PageEntity
    {
        public uint ID { get; set; }
        /// <summary>
        /// The ID of the page this one sits under. PageTree, using the same field of
        /// PageItemEntity, makes a page a root when its ParentID matches no listed page, as with 0.
        /// </summary>
        public uint ParentID { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string TextContent { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public uint Counter { get; set; }
        public bool Published { get; set; }
        public bool AllowCommenting { get; set; }
        public bool ShowComments { get; set; }
        public bool ShowSubpages { get; set; }
        public bool ShowTitle { get; set; }
        public bool ShowDescription { get; set; }
        public bool ShowDate { get; set; }
        public bool ShowAuthor { get; set; }
        public string Author { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeywords { get; set; }
        public string StyleClass { get; set; }
    }
}
