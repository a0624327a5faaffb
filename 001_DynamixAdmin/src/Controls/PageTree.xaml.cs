using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Controls
{
	/// <summary>
	/// The site's pages as a tree, each page under its parent.
	/// </summary>
	public partial class PageTree : UserControl
	{
		/// <summary>
		/// Raised when a load has filled the tree.
		/// </summary>
		public event Action LoadPageCompleted;

		public PageTree()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The window that the wait and error dialogs belong to.
		/// </summary>
		public Window Owner { get; set; }

		public void LoadPages()
		{
			ListLoader.Load(Owner, RequestProvider.PageList(), () =>
			{
				List<PageItemEntity> pages = App.EntityProvider.ProvidePageItems().ToList();
				treeviewPages.Items.Clear();
				// Pages whose parent is not in the list (0, no parent) are the roots.
				foreach (PageItemEntity page in pages.Where(page => !pages.Any(parent => parent.ID == page.ParentID)))
					treeviewPages.Items.Add(CreateItem(page, pages));
				if (LoadPageCompleted != null)
					LoadPageCompleted();
			});
		}

		private static TreeViewItem CreateItem(PageItemEntity page, List<PageItemEntity> pages)
		{
			var item = new TreeViewItem { Header = page.Title, Tag = page, IsExpanded = true };
			foreach (PageItemEntity child in pages.Where(child => child.ParentID == page.ID && child.ID != page.ID))
				item.Items.Add(CreateItem(child, pages));
			return item;
		}

		/// <summary>
		/// Selects the page with this ID; 0 selects the first page.
		/// </summary>
		public void SelectPage(uint pageid)
		{
			TreeViewItem item = AllItems(treeviewPages.Items).FirstOrDefault(i => pageid == 0 || ((PageItemEntity)i.Tag).ID == pageid);
			if (item != null)
			{
				item.IsSelected = true;
				item.BringIntoView();
			}
		}

		public PageItemEntity GetSelectedPage()
		{
			var item = treeviewPages.SelectedItem as TreeViewItem;
			return item == null ? null : (PageItemEntity)item.Tag;
		}

		private static IEnumerable<TreeViewItem> AllItems(ItemCollection items)
		{
			foreach (TreeViewItem item in items)
			{
				yield return item;
				foreach (TreeViewItem child in AllItems(item.Items))
					yield return child;
			}
		}
	}
}
