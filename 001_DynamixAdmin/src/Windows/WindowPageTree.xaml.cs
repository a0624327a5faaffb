#region Using directives

using System.Linq;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Library;
using DynamixAdmin.Controls;

#endregion

namespace DynamixAdmin.Windows
{
	/// <summary>
	/// Interaction logic for WindowPageTree.xaml
	/// </summary>
	public partial class WindowPageTree : Window
	{
		#region   fields.
		/// <summary>
		/// The id to highlight once the tree has loaded. The default of 0 is passed to the tree
		/// unchanged.
		/// </summary>
		uint selectedid;
		#endregion
		#region   constructor.
		/// <summary>
		/// Instantiate page tree window.
		/// </summary>
		public WindowPageTree()
		{
			// The public GetPage always calls SelectPage, so this default matters only for callers
			// that build the window directly.
			InitializeComponent();

			// initialize selection default value
			selectedid = 0;
		}
		/// <summary>
		/// Instantiate page tree window.
		/// </summary>
		public WindowPageTree(string prompt)
			: this()
		{
			// update labels
			labelPrompt.Content = prompt;
		}
		#endregion
		#region   load page tree within owner window.
		/// <summary>
		/// Assign owner window and query pages tree from libui server.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// page list control owner
			pagetree.Owner = this;

			// load the latest update from libuiserver
			pagetree.LoadPages();
		}
		#endregion
		#region   page selection history.
		/// <summary>
		/// Get user selection page entity using page tree window.
		/// </summary>
		/// <param name="owner">The window owner for dialog.</param>
		/// <param name="pageid">The page item id that has been selected, to locate it in the tree.</param>
		/// <param name="prompt">Prompt user the purpose of selection.</param>
		/// <returns>User selected page, otherwise null.</returns>
		public static PageItemEntity GetPage(Window owner, uint pageid = 0, string prompt = "")
		{
			// display window
			WindowPageTree window = new WindowPageTree(prompt);
			// Only recorded here. The tree applies it in pagetree_LoadPageCompleted, after the
			// load started in Window_Loaded finishes.
			window.SelectPage(pageid);
			window.Owner = owner;

			// display the window
			if (window.ShowDialog() == true)
			return window.GetSelectedPage();
			else return null;
		}
		#endregion
		#region   validate selection.
		/// <summary>
		/// Validate page selection and update result.
		/// </summary>
		private void buttonSelect_Click(object sender, RoutedEventArgs e)
		{
			// validate page selection
			if (pagetree.GetSelectedPage() == null)
			{
				// display dialog to prompt user
				System.Windows.MessageBox.Show("Please select a page.", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				// dialog confirmation result
				DialogResult = true;
				Close();
			}
		}
		#endregion
		#region   pageTree.
		/// <summary>
		/// When pageTree has completed the load page.
		/// </summary>
		private void pagetree_LoadPageCompleted()
		{
			// select the selected page
			pagetree.SelectPage(selectedid);
		}
		/// <summary>
		/// Select a specific page item.
		/// </summary>
		/// <param name="pageid">Page id.</param>
		public void SelectPage(uint pageid)
		{
			// Calling this after the tree has loaded has no effect, because the id is read only in
			// the load-completed handler.
			selectedid = pageid;
		}
		/// <summary>
		/// Get page item from the tree.
		/// </summary>
		/// <returns>Page item if selected from tree, otherwise null.</returns>
		public PageItemEntity GetSelectedPage()
		{
			// Null when nothing is selected in the tree.
			return pagetree.GetSelectedPage();
		}
		#endregion
	}
}
