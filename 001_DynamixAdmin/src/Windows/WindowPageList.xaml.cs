#region Using directives

using System;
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
	/// Interaction logic for WindowPageList.xaml
	/// </summary>
	public partial class WindowPageList : Window
	{
		#region   fields.
		/// <summary>
		/// Defaults to 0 and is used only when selectedname is blank.
		/// </summary>
		uint selectedid;
		string selectedname;
		#endregion
		#region   constructor.
		/// <summary>
		/// Instantiate page list window.
		/// </summary>
		public WindowPageList()
		{
			InitializeComponent();

			// initialize selection default value
			selectedid = 0;
			// A non-blank name takes precedence over the id in pagelist_LoadPageCompleted, so both
			// fields start neutral.
			selectedname = "";
		}
		/// <summary>
		/// Instantiate page list window.
		/// </summary>
		public WindowPageList(string prompt)
			: this()
		{
			// update labels
			labelPrompt.Content = prompt;
		}
		#endregion
		#region   load page list within owner window.
		/// <summary>
		/// Assign owner window and query pages list from libui server.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// page list control owner
			pagelist.Owner = this;

			// load the latest update from libuiserver
			pagelist.LoadPages();
		}
		#endregion
		#region   page selection history.
		/// <summary>
		/// Get user selection page entity using page list window.
		/// </summary>
		/// <param name="owner">The window owner for dialog.</param>
		/// <param name="pageid">The page item id that has been selected, to locate it in the list.</param>
		/// <param name="prompt">Prompt user the purpose of selection.</param>
		/// <returns>User selected page, otherwise null.</returns>
		public static PageItemEntity GetPage(Window owner, uint pageid = 0, string prompt = "")
		{
			// display window
			WindowPageList window = new WindowPageList(prompt);
			// Only recorded here. The list applies it once LoadPages, started in Window_Loaded,
			// reports completion.
			window.SelectPage(pageid);
			window.Owner = owner;

			// display the window
			if (window.ShowDialog() == true)
			return window.GetSelectedPage();
			else return null;
		}
		/// <summary>
		/// Get user selection page entity using page list window.
		/// </summary>
		/// <param name="owner">The window owner for dialog.</param>
		/// <param name="pagename">The page item name that has been selected, to locate it in the list.</param>
		/// <param name="prompt">Prompt user the purpose of selection.</param>
		/// <returns>User selected page, otherwise null.</returns>
		public static PageItemEntity GetPage(Window owner, string pagename = "", string prompt = "")
		{
			// if page name is empty, then select first page in the list
			if (String.IsNullOrWhiteSpace(pagename)) return GetPage(owner, 0, prompt);

			// display window
			WindowPageList window = new WindowPageList(prompt);
			// Only the name is recorded. selectedid keeps its default of 0, but the name wins when
			// the load completes.
			window.SelectPage(pagename);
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
			if (pagelist.GetSelectedPage() == null)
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
		#region   pagelist.
		/// <summary>
		/// When pagelist has completed the load page.
		/// </summary>
		private void pagelist_LoadPageCompleted()
		{
			// select the selected page
			if (!String.IsNullOrWhiteSpace(selectedname))
			pagelist.SelectPage(selectedname);
			else
			pagelist.SelectPage(selectedid);
		}
		/// <summary>
		/// Select a specific page item.
		/// </summary>
		/// <param name="pageid">Page id.</param>
		public void SelectPage(uint pageid)
		{
			// Stored until the list finishes loading, since selecting earlier would find no items.
			selectedid = pageid;
		}
		/// <summary>
		/// Select a specific page item.
		/// </summary>
		/// <param name="pagename">Page name.</param>
		public void SelectPage(string pagename)
		{
			// Stored until the list finishes loading. A non-blank value overrides any id set
			// through the other overload.
			selectedname = pagename;
		}
		/// <summary>
		/// Get page item from the list.
		/// </summary>
		/// <returns>Page item if selected from list, otherwise null.</returns>
		public PageItemEntity GetSelectedPage()
		{
			// Null when nothing is selected. GetPage calls this only after the Select button has
			// confirmed a non-null item.
			return pagelist.GetSelectedPage();
		}
		#endregion
	}
}
