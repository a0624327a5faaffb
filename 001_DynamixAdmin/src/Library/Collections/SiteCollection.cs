using System.Collections.ObjectModel;
using DynamixAdmin.Management;

namespace DynamixAdmin.Library.Collections
{
    /// <summary>
    /// Observable so that the bound site list refreshes when sites are added, edited or removed.
    /// </summary>
    internal class SiteCollection : ObservableCollection<SiteEntityView>
    {
    }
}
