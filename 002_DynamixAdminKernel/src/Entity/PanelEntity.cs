namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A panel of a page (PageID 0 for none), as PanelView returns it.
    /// </summary>
    public class PanelEntity
    {
        public uint ID { get; set; }
        public uint PageID { get; set; }
        public byte PanelGroup { get; set; }
        public string Title { get; set; }
        public string TextContent { get; set; }
        public bool ShowOnSubpages { get; set; }
        public bool ShowGlobal { get; set; }
        public string StyleClass { get; set; }
    }
}
