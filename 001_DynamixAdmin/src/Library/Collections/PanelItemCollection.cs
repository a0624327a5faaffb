using System.Collections.ObjectModel;
using DynamixAdmin.Kernel.Entity.Extended;

namespace DynamixAdmin.Library.Collections
{
    /// <summary>
    /// Observable so that bound lists refresh when panel items are added or removed.
    /// </summary>
    public class PanelItemCollection : ObservableCollection<PanelItemEntityExt>
    {
    }
}
