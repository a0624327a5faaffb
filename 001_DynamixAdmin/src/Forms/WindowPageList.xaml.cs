/*
 * A page-picker dialog around a page list control. The list is only filled after Window_Loaded
 * calls LoadPages, so a caller's preselection by id or name is first stored in fields. It is then
 * applied in pagelist_LoadPageCompleted, where a stored name takes priority over the id. The
 * Select button refuses to close until the control has a selection, and GetPage returns that page,
 * or null when the dialog is cancelled.
 */
using System.Windows;
using System.Windows.Controls;

using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowPageList.xaml
    /// </summary>
    public partial class WindowPageList : Window
    {
        /// <summary>
        /// Id 0 and an empty name are the defaults; an empty name makes the stored id the one that
        /// is applied.
        /// </summary>
        private uint selectedid;
        private string selectedname;

        public WindowPageList()
        {
            InitializeComponent();
            selectedid = 0;
            selectedname = "";
        }

        public WindowPageList(string prompt) : this()
        {
            labelPrompt.Content = prompt;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.pagelist.Owner = this;
            this.pagelist.LoadPages();
        }

        public static SubpageEntity GetPage(Window owner, uint pageid = 0, string prompt = "")
        {
            WindowPageList wpl = new WindowPageList(prompt);
            wpl.SelectPage(pageid);
            wpl.Owner = owner;
            if (wpl.ShowDialog() ?? false)
            {
                return wpl.GetSelectedPage();
            }
            return null;
        }

        /// <summary>
        /// A blank name falls back to the id overload with id 0; otherwise the flow matches it but
        /// preselects by name.
        /// </summary>
        public static SubpageEntity GetPage(Window owner, string pagename = "", string prompt = "")
        {
            if (string.IsNullOrWhiteSpace(pagename))
            {
                return GetPage(owner, 0, prompt);
            }
            else
            {
                WindowPageList wpl = new WindowPageList(prompt);
                wpl.SelectPage(pagename);
                wpl.Owner = owner;
                if (wpl.ShowDialog() ?? false)
                {
                    return wpl.GetSelectedPage();
                }
                return null;
            }
        }

        /// <summary>
        /// This checks the control rather than the stored preselection, so a preselection that
        /// matched no page still requires the user to pick one.
        /// </summary>
        private void buttonSelect_Click(object sender, RoutedEventArgs e)
        {
            if (pagelist.GetSelectedPage() == null)
            {
                MessageBox.Show("Please select a page.", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            this.DialogResult = true;
            this.Close();
        }

        /// <summary>
        /// If both SelectPage overloads were called, the id is ignored whenever the name is
        /// non-blank.
        /// </summary>
        private void pagelist_LoadPageCompleted()
        {
            if (!string.IsNullOrWhiteSpace(selectedname))
                pagelist.SelectPage(selectedname);
            else
                pagelist.SelectPage(selectedid);
        }

        /// <summary>
        /// Only records the id; it takes effect when loading completes, so calling it after that
        /// changes nothing visible.
        /// </summary>
        public void SelectPage(uint pageid)
        {
            this.selectedid = pageid;
        }

        public void SelectPage(string pagename)
        {
            this.selectedname = pagename;
        }

        public SubpageEntity GetSelectedPage()
        {
            return pagelist.GetSelectedPage();
        }
    }
}
