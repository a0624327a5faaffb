#region Using directives

using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using DynamixAdmin.Controls;

#endregion

namespace DynamixAdmin.Windows
{
	/// <summary>
	/// Interaction logic for WindowText.xaml
	/// </summary>
	public partial class WindowText : Window
	{
		public WindowText()
		{
			InitializeComponent();
		}

		#region public interface.
		/// <summary>
		/// Receive user interface to configure text.
		/// </summary>
		/// <param name="owner">The owner of this dialog.</param>
		/// <param name="maxlength">The maximum length of text.</param>
		/// <param name="formatted">Indicate whether the returned text should include format markup, by default yes.</param>
		/// <returns>If cancel return empty, otherwise text configured.</returns>
		public static string GetText(Window owner, int? maxlength, bool formatted = true)
		{
			// initiate instance
			WindowText wnd = new WindowText();
			// Set before ShowDialog so that CenterOwner can position the dialog.
			wnd.Owner = owner;

			// has max length
			if (maxlength != null) wnd.SetMaxLength((int)maxlength);

			// display dialog
			if (wnd.ShowDialog() == true)
			return wnd.GetText(formatted);
			else
			return String.Empty;
		}
		#endregion

		/// <summary>
		/// Get text.
		/// </summary>
		public string GetText(bool withFormat = true)
		{
			// With format, the text includes the editor's format markup. Without it, only the
			// plain text is returned.
			if (withFormat)
			return texteditorContent.TextWithFormat;
			else
			return texteditorContent.Text;
		}
		/// <summary>
		/// Set maximum length of text.
		/// </summary>
		/// <param name="max">The maximum size.</param>
		public void SetMaxLength(int max)
		{
			// Applied before the dialog is shown, when called through GetText.
			texteditorContent.MaxLength = max;
		}

		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			// No check is made here, so a confirmed empty text and a cancel both reach the caller
			// as String.Empty.
			DialogResult = true;
			Close();
		}
	}
}
