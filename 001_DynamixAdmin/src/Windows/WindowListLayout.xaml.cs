/*
 * Collects list items typed into a data grid. When the dialog is confirmed, it wraps each item in
 * a listitem fragment and the joined items in an ordered or unordered list fragment. GetHtmlList
 * returns an empty string when the dialog is not confirmed.
 */
using System.Collections.Generic;
using System.Windows;

namespace DynamixAdmin.Windows
{
	public partial class WindowListLayout
		: Window
	{
		private class HtmlList
		{
			public string ListItem { get; set; }
		}

		public static string GetHtmlList(Window owner)
		{
			//Show window
			var window			= new WindowListLayout();
			window.Owner		= owner;

			if(window.ShowDialog()==true)
				return window.GetList();

			return string.Empty;
		}

		public WindowListLayout()
		{
			InitializeComponent();
			// A mutable list of a class with a default constructor lets the grid add new rows as
			// HtmlList objects.
			datagridItems.ItemsSource = new List<HtmlList>();
		}
		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			DialogResult				= true;
			Close();
		}

		public string GetList()
		{
			// Items can include the grid's new-row placeholder, which is not an HtmlList and is
			// skipped by the type test. For example, rows "a" and "b" give their two listitem
			// fragments, concatenated in row order.
			string list="";

			//Get items
			foreach(var item in datagridItems.Items)
				if(item is HtmlList)
					list				+= App.ContentProvider.GetContent("listitem", ((HtmlList)item).ListItem);

			// An unchecked or null ordered-list radio button produces an unordered list.
			return radiobuttonOL.IsChecked==true
				? App.ContentProvider.GetContent("olist", list)
				: App.ContentProvider.GetContent("ulist", list);
		}
	}
}
