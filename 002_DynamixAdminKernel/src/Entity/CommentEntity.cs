namespace DynamixAdmin.Kernel.Entity
{
    /// <summary>
    /// A visitor's comment on a page; the date is kept as the text the site sent.
    /// </summary>
    public class CommentEntity
    {
        public ulong ID { get; set; }
        public string NamePerson { get; set; }
        public string Email { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string CreatedDate { get; set; }
    }
}
