using System.Collections.ObjectModel;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Library.Collections
{
    /// <summary>
    /// Observable so that the bound comment grid refreshes when comments are added or removed.
    /// </summary>
    public class CommentCollection : ObservableCollection<CommentEntityExt>
    {
    }
}
