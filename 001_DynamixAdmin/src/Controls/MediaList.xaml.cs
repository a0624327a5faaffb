using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Library;

namespace DynamixAdmin.Controls
{
	/// <summary>
	/// The files of one media folder of the site.
	/// </summary>
	public partial class MediaList : UserControl
	{
		private readonly ObservableCollection<MediaEntity> media = new ObservableCollection<MediaEntity>();

		/// <summary>
		/// Raised when a load has filled the list.
		/// </summary>
		public event Action LoadMediaCompleted;
		/// <summary>
		/// Raised when a file is selected.
		/// </summary>
		public event Action<MediaEntity> MediaSelected;

		public MediaList()
		{
			InitializeComponent();
			listboxMedia.ItemsSource = media;
		}

		/// <summary>
		/// The window that the wait and error dialogs belong to.
		/// </summary>
		public Window Owner { get; set; }

		public void LoadMedia(MediaType mediaType)
		{
			ListLoader.Load(Owner, RequestProvider.MediaList(mediaType), () =>
			{
				media.Clear();
				foreach (var element in App.ResultProvider.GetElements("Media"))
					media.Add(new MediaEntity { Filename = element.Element("Filename").Value, Size = long.Parse(element.Element("Size").Value, CultureInfo.InvariantCulture) });
				if (LoadMediaCompleted != null)
					LoadMediaCompleted();
			});
		}

		public void SelectMedia(string filename)
		{
			Select(media.FirstOrDefault(m => m.Filename == filename));
		}

		public void SelectMedia(int index)
		{
			Select(index >= 0 && index < media.Count ? media[index] : null);
		}

		public MediaEntity GetSelectedMedia()
		{
			return listboxMedia.SelectedItem as MediaEntity;
		}

		/// <summary>
		/// Adds a file that was sent to the site, and selects it. A file of the same name was
		/// replaced on the site, so its row is replaced too.
		/// </summary>
		public void AddMedia(MediaEntity mediaEntity)
		{
			MediaEntity replaced = media.FirstOrDefault(m => m.Filename == mediaEntity.Filename);
			if (replaced == null)
				media.Add(mediaEntity);
			else
				media[media.IndexOf(replaced)] = mediaEntity;
			Select(mediaEntity);
		}

		public void RemoveMedia(MediaEntity mediaEntity)
		{
			media.Remove(mediaEntity);
		}

		private void Select(MediaEntity mediaEntity)
		{
			if (mediaEntity == null)
				return;
			listboxMedia.SelectedItem = mediaEntity;
			listboxMedia.ScrollIntoView(mediaEntity);
		}

		private void listboxMedia_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			MediaEntity selected = GetSelectedMedia();
			if (selected != null && MediaSelected != null)
				MediaSelected(selected);
		}
	}
}
