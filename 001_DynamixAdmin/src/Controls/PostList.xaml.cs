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
	/// The site's posts as a list, loaded from the site.
	/// </summary>
	public partial class PostList : UserControl
	{
		private List<PostItemEntity> posts = new List<PostItemEntity>();

		/// <summary>
		/// Raised when a load has filled the list.
		/// </summary>
		public event Action LoadPostCompleted;

		public PostList()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The window that the wait and error dialogs belong to.
		/// </summary>
		public Window Owner { get; set; }

		public void LoadPosts()
		{
			ListLoader.Load(Owner, RequestProvider.PostList(), () =>
			{
				posts = App.EntityProvider.ProvidePostItems().ToList();
				listboxPosts.ItemsSource = posts;
				if (LoadPostCompleted != null)
					LoadPostCompleted();
			});
		}

		/// <summary>
		/// Selects the post with this ID; 0 selects the first post.
		/// </summary>
		public void SelectPost(uint postid)
		{
			Select(postid == 0 ? posts.FirstOrDefault() : posts.FirstOrDefault(post => post.ID == postid));
		}

		public void SelectPost(string name)
		{
			Select(posts.FirstOrDefault(post => post.Name == name));
		}

		public PostItemEntity GetSelectedPost()
		{
			return listboxPosts.SelectedItem as PostItemEntity;
		}

		private void Select(PostItemEntity post)
		{
			if (post == null)
				return;
			listboxPosts.SelectedItem = post;
			listboxPosts.ScrollIntoView(post);
		}
	}
}
