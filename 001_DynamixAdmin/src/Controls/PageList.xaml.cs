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
	/// The site's pages as a list, loaded from the site or handed in.
	/// </summary>
	public partial class PageList : UserControl
	{
		private List<PageItemEntity> pages = new List<PageItemEntity>();
		private bool selecting;

		/// <summary>
		/// Raised when a load has filled the list.
		/// </summary>
		public event Action LoadPageCompleted;
		/// <summary>
		/// Raised when the user or the code selects a page.
		/// </summary>
		public event Action<PageItemEntity> PageSelected;

		public PageList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The window that the wait and error dialogs belong to.
		/// </summary>
		public Window Owner { get; set; }

		public void LoadPages()
		{
			ListLoader.Load(Owner, RequestProvider.PageList(), () => LoadPages(App.EntityProvider.ProvidePageItems().ToList()));
		}

		public void LoadPages(List<PageItemEntity> listPages)
		{
			pages = listPages;
			listboxPages.ItemsSource = pages;
			if (LoadPageCompleted != null)
				LoadPageCompleted();
		}

		/// <summary>
		/// Selects the page with this ID; 0 selects the first page.
		/// </summary>
		public void SelectPage(uint pageid)
		{
			Select(pageid == 0 ? pages.FirstOrDefault() : pages.FirstOrDefault(page => page.ID == pageid));
		}

		public void SelectPage(string name)
		{
			Select(pages.FirstOrDefault(page => page.Name == name));
		}

		public PageItemEntity GetSelectedPage()
		{
			return listboxPages.SelectedItem as PageItemEntity;
		}

		public List<PageItemEntity> GetPagesList()
		{
			return pages;
		}

		private void Select(PageItemEntity page)
		{
			if (page == null)
				return;
			selecting = true;
			listboxPages.SelectedItem = page;
			listboxPages.ScrollIntoView(page);
			selecting = false;
			if (PageSelected != null)
				PageSelected(page);
		}

		private void listboxPages_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			PageItemEntity page = GetSelectedPage();
			if (!selecting && page != null && PageSelected != null)
				PageSelected(page);
		}
	}
}
