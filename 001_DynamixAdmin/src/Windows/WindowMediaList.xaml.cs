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
	/// Interaction logic for WindowMediaList.xaml
	/// </summary>
	public partial class WindowMediaList : Window
	{
		#region   fields.
		/// <summary>
		/// Holds the media name asked for before the list has loaded. It is applied only in
		/// medialist_LoadMediaCompleted, once the items exist.
		/// </summary>
		string selectedmedia;
		MediaType mediaType;
		#endregion
		#region   constructor.
		/// <summary>
		/// Instantiate media list window.
		/// </summary>
		private WindowMediaList()
		{
			// Private, so callers must go through the public constructor. That constructor
			// supplies the media type used both for loading and for the validation message.
			InitializeComponent();
		}
		/// <summary>
		/// Instantiate media list window.
		/// </summary>
		public WindowMediaList(MediaType mediatype, string prompt = "")
			: this()
		{
			// update labels
			labelPrompt.Content = prompt;

			// media type to list
			mediaType = mediatype;
		}
		#endregion
		#region   load media list within owner window.
		/// <summary>
		/// Assign owner window and query medias list from libui server.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// media list control owner
			medialist.Owner = this;

			// load the latest update from libuiserver
			medialist.LoadMedia(mediaType);
		}
		#endregion
		#region   media selection history.
		/// <summary>
		/// Get user selection media entity using media list window.
		/// </summary>
		/// <param name="owner">The window owner for dialog.</param>
		/// <param name="mediatype">The media type to be selected from list.</param>
		/// <param name="medianame">The media name that has been selected, to locate it in the list.</param>
		/// <param name="prompt">Prompt user the purpose of selection.</param>
		/// <returns>User selected media, otherwise null.</returns>
		public static MediaEntity GetMedia(Window owner, MediaType mediatype, string medianame = "", string prompt = "")
		{
			// display window
			WindowMediaList window = new WindowMediaList(mediatype, prompt);
			// This only records the name. The list selects it later, after the load started in
			// Window_Loaded completes. A blank name leaves the field null, so the first item is
			// chosen instead.
			if (!String.IsNullOrWhiteSpace(medianame)) window.SelectMedia(medianame);
			// Set before ShowDialog so that CenterOwner in the XAML can place the dialog over the
			// caller.
			window.Owner = owner;

			// display the window
			if (window.ShowDialog() == true)
			return window.GetSelectedMedia();
			else return null;
		}
		#endregion
		#region   validate selection.
		/// <summary>
		/// Validate media selection and update result.
		/// </summary>
		private void buttonSelect_Click(object sender, RoutedEventArgs e)
		{
			// validate media selection
			if (medialist.GetSelectedMedia() == null)
			{
				// display dialog to prompt user
				System.Windows.MessageBox.Show("Please select a " + mediaType.ToString() + ".", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
			}
			else
			{
				// dialog confirmation result
				DialogResult = true;
				// Assigning DialogResult requires the window to have been opened with ShowDialog,
				// as GetMedia does.
				Close();
			}
		}
		#endregion
		#region   medialist.
		/// <summary>
		/// When medialist has completed the load media.
		/// </summary>
		private void medialist_LoadMediaCompleted()
		{
			// select the selected media name
			if (!String.IsNullOrWhiteSpace(selectedmedia))
				medialist.SelectMedia(selectedmedia);
			else
				// no media specified, auto select the first item
				medialist.SelectMedia(0);
		}
		/// <summary>
		/// Select a specific media item.
		/// </summary>
		/// <param name="medianame">Media name.</param>
		public void SelectMedia(string medianame)
		{
			selectedmedia = medianame;
		}
		/// <summary>
		/// Get media item from the list.
		/// </summary>
		/// <returns>Media item if selected from list, otherwise null.</returns>
		public MediaEntity GetSelectedMedia()
		{
			// Null when nothing is selected. GetMedia reaches this only after the Select button
			// has confirmed a non-null item.
			return medialist.GetSelectedMedia();
		}
		#endregion
	}
}
