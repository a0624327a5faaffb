/*
 * Modal picker that shows the page tree and returns the chosen SubpageEntity, or null on cancel. A
 * page id to preselect is stored before the dialog opens and applied only after the tree has
 * loaded its pages. The id starts at 0 and GetPage also defaults to 0. The Select button refuses
 * to close until a page is selected.
 */
using System.Windows;

using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowPageTree.xaml
    /// </summary>
    public partial class WindowPageTree : Window
    {
        private uint selectedid;

        public WindowPageTree()
        {
            this.InitializeComponent();
            this.selectedid = 0;
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the XAML controls exist before the
        /// prompt label is set.
        /// </summary>
        public WindowPageTree(string prompt) : this()
        {
            this.labelPrompt.Content = prompt;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.pagetree.Owner = this;
            this.pagetree.LoadPages();
        }

        /// <summary>
        /// SelectPage must run before ShowDialog because the stored id is read only when the tree
        /// finishes loading after Window_Loaded.
        /// </summary>
        public static SubpageEntity GetPage(Window owner, uint pageid = 0, string prompt = "")
        {
            WindowPageTree window = new WindowPageTree(prompt);
            window.SelectPage(pageid);
            window.Owner = owner;
            if (window.ShowDialog() == true)
                return window.GetSelectedPage();
            return null;
        }

        private void buttonSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.pagetree.GetSelectedPage() == null)
                MessageBox.Show("Please select a page.", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            else
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// The stored id, including the default 0, is handed to the tree once it has pages to
        /// select.
        /// </summary>
        private void pagetree_LoadPageCompleted()
        {
            this.pagetree.SelectPage(this.selectedid);
        }

        public void SelectPage(uint pageid)
        {
            this.selectedid = pageid;
        }

        public SubpageEntity GetSelectedPage()
        {
            return this.pagetree.GetSelectedPage();
        }
    }
}
