namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A post in the PostList answer.
    /// </summary>
    public class PostItemEntity
    {
        public uint ID { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
    }
}
