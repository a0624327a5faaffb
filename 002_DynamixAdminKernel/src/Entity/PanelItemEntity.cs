namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A panel in the PanelList answer.
    /// </summary>
    public class PanelItemEntity
    {
        public uint ID { get; set; }
        public string Title { get; set; }
    }
}
