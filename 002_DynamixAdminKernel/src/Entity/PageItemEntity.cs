namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A page in the PageList answer.
    /// </summary>
    public class PageItemEntity
    {
        public uint ID { get; set; }
        public uint ParentID { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
    }
}
