/*
 * A modal editor whose text box collects HTML-style page content. Each toolbar button either asks
 * a helper dialog for a snippet or uses a fixed tag, and sends the result through InsertText.
 * InsertText either appends at the end or splices at the caret, depending on a checkbox. The
 * font-size slider and that checkbox are restored from application settings on load and saved back
 * on closing. Callers set TextContent and SetMaxLength before showing the window, then read
 * TextContent once OK has set DialogResult to true.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Library;


namespace DynamixAdmin.Forms
{
	/// <summary>
	/// Interaction logic for WindowContent.xaml
	/// </summary>
	public partial class WindowContent : Window
	{
        public WindowContent()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Restores the saved font size and append mode, then focuses the text box so typing can
		/// start at once.
		/// </summary>
		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			sliderSize.Value = DynamixAdmin.Properties.Settings.Default.ContentFontSize;
			checkboxAppendEnd.IsChecked = DynamixAdmin.Properties.Settings.Default.ContentAppendEnd;
			textboxText.Focus();
		}

		/// <summary>
		/// Runs on every close, whether or not OK was pressed, so settings persist even on cancel;
		/// the byte cast drops any fraction, for example 12.7 is stored as 12.
		/// </summary>
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			DynamixAdmin.Properties.Settings.Default.ContentFontSize = (byte)sliderSize.Value;
			DynamixAdmin.Properties.Settings.Default.ContentAppendEnd = checkboxAppendEnd.IsChecked.Value;
			DynamixAdmin.Properties.Settings.Default.Save();
		}

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
			App.DisplayHelp("TextContent");
        }

		/// <summary>
		/// The same limit is passed to WindowText by buttonText_Click when it asks for a snippet.
		/// </summary>
		public void SetMaxLength(int max)
		{
			textboxText.MaxLength = max;
		}

		public string TextContent
		{
			get
			{
				return textboxText.Text;
			}
			set
			{
				textboxText.Text = value;
			}
		}

		/// <summary>
		/// Null, empty or whitespace-only input is ignored, which is how a dismissed helper dialog
		/// that returns an empty string leaves the text untouched.
		/// </summary>
		public void InsertText(string text)
		{
            if (string.IsNullOrWhiteSpace(text))
                return;
            
			int pos;
			// A null (indeterminate) checkbox counts as not appending.
			if (checkboxAppendEnd.IsChecked ?? false)
			{
				textboxText.AppendText(text);
				textboxText.SelectionStart = textboxText.Text.Length;
			}
			else
			{
				// Any selection is kept rather than replaced: with text "abcd", caret at 2 and
				// "XY" inserted, the result is "abXYcd" and the caret moves to 4.
				pos = textboxText.SelectionStart;
				textboxText.Text = textboxText.Text.Substring(0, pos) + text + textboxText.Text.Substring(pos);
				textboxText.SelectionStart = pos + text.Length;
			}
		}

		private void buttonText_Click(object sender, RoutedEventArgs e)
		{
			InsertText(WindowText.GetText(this, textboxText.MaxLength, true));
		}

		private void buttonHyperlink_Click(object sender, RoutedEventArgs e)
		{
			InsertText(WindowHyperlink.GetHyperlink(this));
		}

		private void buttonMail_Click(object sender, RoutedEventArgs e)
		{
			InsertText(WindowEmail.GetEmail(this, true));
		}

		private void buttonPicture_Click(object sender, RoutedEventArgs e)
		{
			// Returns null when no image is chosen; the filename becomes both the relative source
			// path and the alt text.
			MediaEntity me = WindowMediaList.GetMedia(this, MediaType.IMAGE, string.Empty, "Select a image");
			if (me != null)
				InsertText("<img src=\"media/images/" + me.Filename + "\" alt=\"" + me.Filename + "\" />");
		}

		private void buttonInternalLink_Click(object sender, RoutedEventArgs e)
		{
			// Page id 0 is passed as the preselection; a null result means nothing was chosen.
			SubpageEntity se = WindowPageTree.GetPage(this, 0, "Select a page");
			if (se != null)
				InsertText("<a href=\"index.php?page=" + se.Name + "\" title=\"" + se.Title + "\">" + se.Title + "</a>");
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
			InsertText("<hr />" + Environment.NewLine);
		}

		private void buttonBreak_Click(object sender, RoutedEventArgs e)
		{
			InsertText("<br />" + Environment.NewLine);
		}

		/// <summary>
		/// A true DialogResult tells the caller to read TextContent.
		/// </summary>
		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}
	}
}
