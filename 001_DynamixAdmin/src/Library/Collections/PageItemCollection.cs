using System.Collections.ObjectModel;
using DynamixAdmin.Kernel.Entity.Extended;

namespace DynamixAdmin.Library.Collections
{
    /// <summary>
    /// Observable so that bound lists refresh when page items are added or removed.
    /// </summary>
    public class PageItemCollection : ObservableCollection<PageItemEntityExt>
    {
    }
}
