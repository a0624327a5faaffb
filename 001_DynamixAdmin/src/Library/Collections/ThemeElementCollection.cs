/*
 * Observable list of theme elements that raises change notifications for data binding.
 */
using System.Collections.ObjectModel;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Library.Collections
{
    public class ThemeElementCollection : ObservableCollection<ThemeElementEntity>
    {
    }
}
