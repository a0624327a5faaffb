/*
 * Builds a subclass copy of a CommentEntity by copying its ID, date, email, message, name and
 * subject, and adds an IsChecked flag that starts false.
 */
namespace DynamixAdmin.Kernel.Entity
{
    public class CommentEntityExt : CommentEntity
    {
        public bool IsChecked { get; set; }

        public CommentEntityExt(CommentEntity comment)
        {
            IsChecked = false;

            ID = comment.ID;
            CreatedDate = comment.CreatedDate;
            Email= comment.Email;
            Message = comment.Message;
            NamePerson = comment.NamePerson;
            Subject = comment.Subject;
        }
    }
}
