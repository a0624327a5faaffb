namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// The position of one menu in its group, for MenuOrdering.
    /// </summary>
    public class MenuOrderEntity
    {
        public uint ID { get; set; }
        public string Title { get; set; }
        public uint Order { get; set; }
    }
}
