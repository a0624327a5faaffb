/*
 * Observable list of plain strings that notifies bindings when items change.
 */
using System;
using System.Collections.ObjectModel;

namespace DynamixAdmin.Library.Collections
{
    public class ThemeTemplateCollection : ObservableCollection<String>
    {
    }
}
