/*
 * Hosts a text editor dialog for composing content. The caller sets TextContent and optionally
 * TextLayout, shows the window, and reads TextContent back once the OK button has set
 * DialogResult. Each insert button either opens a picker dialog or asks App.ContentProvider for a
 * named fragment. All of them pass the result to InsertText, which drops empty results and then
 * appends at the end or inserts at the caret, depending on the append checkbox. Window bounds,
 * maximized state, font size and checkbox states are read from application settings on load and
 * written back on closing.
 */
using System;
using System.Windows;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Library;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit;

namespace DynamixAdmin.Windows
{
	public partial class WindowContent
		: Window
	{
		#region Construct

		public WindowContent()
		{
			// Must run first: it creates textboxEditor and the other named controls used below and
			// in the handlers.
			InitializeComponent();
			
			//Create document
			textDocument = new TextDocument();

			//Create avalon options
			editorOptions = new TextEditorOptions();
			
			//Register document and option
			textboxEditor.Document = textDocument;
			textboxEditor.Options = editorOptions;

			//String options
			editorOptions.CutCopyWholeLine			= true;
			editorOptions.EnableEmailHyperlinks		= false;
			editorOptions.EnableHyperlinks			= false;
			editorOptions.EnableTextDragDrop		= true;			
		}

		/// <summary>
		/// The editor is given this document, so TextContent, buttonClear and InsertText read and
		/// change the editor's text through it.
		/// </summary>
		private TextDocument textDocument;
		private TextEditorOptions editorOptions;

		#endregion
		#region Event handling

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			//Get settings
			Left				= Properties.Settings.Default.ContentOptionsWindowLocation.X;
			Top					= Properties.Settings.Default.ContentOptionsWindowLocation.Y;
			Width				= Properties.Settings.Default.ContentOptionsWindowSize.Width;
			Height				= Properties.Settings.Default.ContentOptionsWindowSize.Height;
			WindowState			= Properties.Settings.Default.ContentOptionsWindowIsMaximize ? WindowState.Maximized : WindowState.Normal;

			// The settings read here are the ones Window_Closing saved the last time this window
			// closed.
			sliderSize.Value	= Properties.Settings.Default.ContentOptionsFontSize;
			checkboxAppendEnd.IsChecked
								= Properties.Settings.Default.ContentOptionsAppendEnd;
			checkboxLineNumbers.IsChecked
								= Properties.Settings.Default.ContentOptionsLineNumbers;

			textboxEditor.Focus();			
		}

		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			//Save settings
			Properties.Settings.Default.ContentOptionsWindowLocation
								= new System.Drawing.Point((int)Left, (int)Top);
			Properties.Settings.Default.ContentOptionsWindowSize
								= new System.Drawing.Size((int)Width, (int)Height);
			Properties.Settings.Default.ContentOptionsWindowIsMaximize
								= WindowState == WindowState.Maximized;

			// The slider value is cast to a byte, so a fractional position such as 14.6 is stored
			// as 14.
			Properties.Settings.Default.ContentOptionsFontSize	= (byte)sliderSize.Value;
			Properties.Settings.Default.ContentOptionsAppendEnd	= (bool)checkboxAppendEnd.IsChecked;
			Properties.Settings.Default.ContentOptionsLineNumbers	= (bool)checkboxLineNumbers.IsChecked;
			// Persists the values above so the next Window_Loaded restores them.
			Properties.Settings.Default.Save();
		}

		private void Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
		{
			App.DisplayHelp("TextContent");
		}

		#endregion
		#region Functions

		/// <summary>
		/// Setting DialogResult to true makes the caller's ShowDialog return true, which tells it
		/// to read TextContent.
		/// </summary>
		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			//End dialog
			DialogResult		= true;
			Close();
		}

		private void buttonClear_Click(object sender, RoutedEventArgs e)
		{
			// Clears the shared document, which empties the editor along with it.
			textDocument.Text	= string.Empty;
		}

		public void SetMaxLength(int max)
		{
		}

		public string TextContent
		{
			get
			{
				return textDocument.Text;
			}

			set
			{
				// A null value becomes an empty string, so assigning null clears the editor
				// instead of failing.
				textDocument.Text				= value ?? string.Empty;
			}
		}

		public enum TextLayouts
		{
			Page,
			Post
		}

		public TextLayouts TextLayout
		{
			set
			{
				// Page hides the extra separator and Post shows the read-more button; any other
				// value leaves the controls as they are.
				switch(value)
				{
					case TextLayouts.Page:
						sepExtra.Visibility		= Visibility.Hidden;
						break;
					case TextLayouts.Post:
						buttonReadMore.Visibility= Visibility.Visible;
						break;
				}
			}
		}

		#endregion
		#region Insert common

		public void InsertText(string text)
		{
			// Empty or whitespace-only text is ignored, so a picker that returns an empty string
			// on cancel, as GetHtmlList does, inserts nothing.
			if(string.IsNullOrWhiteSpace(text)) return;

			//Insert at end or where caret is
			if(checkboxAppendEnd.IsChecked==true)
			{
				textboxEditor.AppendText(text);
				// Moves the caret to the end with an empty selection, so the next append continues
				// after the inserted text.
				textboxEditor.Select(textDocument.TextLength, 0);
			}
			else
				textDocument.Insert(textboxEditor.CaretOffset, text);
		}

		/// <summary>
		/// Shared by the media buttons: mediaType and prompt go to the media picker, and
		/// contentName selects the provider fragment that is filled with the chosen media's
		/// Filename; a null result means nothing was chosen and nothing is inserted.
		/// </summary>
		private void InsertMedia(MediaType mediaType, string prompt, string contentName)
		{
			//Select media			
			MediaEntity media		= WindowMediaList.GetMedia(this, mediaType, string.Empty, prompt);

			//Txt insert
			if(media!=null)
				InsertText(App.ContentProvider.GetContent(contentName, media.Filename));
		}

		#endregion
		#region Insert basic

		private void buttonText_Click(object sender, RoutedEventArgs e)
		{
			InsertText(WindowText.GetText(this, null, true));
		}

		private void buttonHyperlink_Click(object sender, RoutedEventArgs e)
		{
			InsertText(WindowHyperlink.GetHyperlink(this));
		}

		private void buttonMail_Click(object sender, RoutedEventArgs e)
		{
			InsertText(WindowEmail.GetEmail(this, true));
		}

		private void buttonPageLink_Click(object sender, RoutedEventArgs e)
		{
			// A null page means the picker was closed without a choice; otherwise the
			// linkinternalpage fragment gets the page's Name and Title, in that order.
			var page			= WindowPageTree.GetPage(this, 0, "Select a page");

			if(page!=null)
				InsertText(App.ContentProvider.GetContent("linkinternalpage", page.Name, page.Title));
		}

		private void buttonPostLink_Click(object sender, RoutedEventArgs e)
		{
			// Same pattern as the page link, using the post picker and the linkinternalpost
			// fragment.
			var post			= WindowPostList.GetPost(this, 0, "Select a post");

			if(post!=null)
				InsertText(App.ContentProvider.GetContent("linkinternalpost", post.Name, post.Title));
		}

		private void buttonList_Click(object sender, RoutedEventArgs e)
		{
			InsertText(WindowListLayout.GetHtmlList(this));
		}

		private void buttonLayout_Click(object sender, RoutedEventArgs e)
		{
			InsertText(WindowLayout.GetHtmlLayout(this));
		}

		private void buttonHRule_Click(object sender, RoutedEventArgs e)
		{
			// These fragments take no arguments, so the provider supplies the whole markup for a
			// rule, a break or a read-more marker.
			InsertText(App.ContentProvider.GetContent("hr"));
		}

		private void buttonBreak_Click(object sender, RoutedEventArgs e)
		{
			InsertText(App.ContentProvider.GetContent("break"));
		}

		private void buttonReadMore_Click(object sender, RoutedEventArgs e)
		{
			InsertText(App.ContentProvider.GetContent("readmore"));
		}

		#endregion
		#region Insert media

		private void buttonPicture_Click(object sender, RoutedEventArgs e)
		{
			// The six media buttons differ only in media type, prompt text and fragment name.
			InsertMedia(MediaType.Picture, "Select a picture file", "image");
		}

		private void buttonSound_Click(object sender, RoutedEventArgs e)
		{
			InsertMedia(MediaType.Sound, "Select a sound file", "sound");
		}

		private void buttonVideo_Click(object sender, RoutedEventArgs e)
		{
			InsertMedia(MediaType.Video, "Select a video file", "video");
		}

		private void buttonFlash_Click(object sender, RoutedEventArgs e)
		{
			InsertMedia(MediaType.Flash, "Select a flash file", "flash");
		}

		private void buttonDocument_Click(object sender, RoutedEventArgs e)
		{
			InsertMedia(MediaType.Document, "Select a document file", "document");
		}

		private void buttonFile_Click(object sender, RoutedEventArgs e)
		{
			InsertMedia(MediaType.File, "Select a file", "file");
		}

		#endregion
	}
}
