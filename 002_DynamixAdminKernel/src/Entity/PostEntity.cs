using System;

namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A post of the site, as PostView returns it and PostAdd / PostEdit send it.
    /// </summary>
    public class PostEntity
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string TextContent { get; set; }
        public DateTime CreatedDate { get; set; }
        public DateTime ModifiedDate { get; set; }
        public uint Counter { get; set; }
        public bool Published { get; set; }
        public bool ShowAuthor { get; set; }
        public string Author { get; set; }
        public string MetaDescription { get; set; }
        public string MetaKeywords { get; set; }
        public string StyleClass { get; set; }
    }
}
