namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A file in a media folder, with its size in bytes.
    /// </summary>
    public class MediaEntity
    {
        public string Filename { get; set; }
        public long Size { get; set; }
    }
}
