/*
 * A dialog that builds one div element from id, class and inner-text fields. GetHtmlLayout shows
 * it modally and returns the markup only when OK set DialogResult to true; otherwise it returns an
 * empty string.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Xml.Serialization;

using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Library;

namespace DynamixAdmin.Forms
{
	/// <summary>
	/// Interaction logic for WindowLayout.xaml
	/// </summary>
	public partial class WindowLayout : Window
	{
		public WindowLayout()
		{
			this.InitializeComponent();
		}

		public static string GetHtmlLayout(Window owner)
		{
			WindowLayout wl = new WindowLayout();
			wl.Owner = owner;
			if (wl.ShowDialog() ?? false)
			{
				return wl.GetText();
			}
			return string.Empty;
		}

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			textboxID.Focus();
		}

		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			this.DialogResult = true;
			this.Close();
		}

		/// <summary>
		/// Attributes whose field is blank are omitted, and the field values are inserted verbatim.
		/// For example, id "main", a blank class and text "Hi" give &lt;div
		/// id="main"&gt;Hi&lt;/div&gt;.
		/// </summary>
		public string GetText()
		{
			string id = "";
			if (!string.IsNullOrWhiteSpace(textboxID.Text))
				id = " id=\"" + textboxID.Text + "\"";
			string cls = "";
			if (!string.IsNullOrWhiteSpace(textboxClass.Text))
				cls = " class=\"" + textboxClass.Text + "\"";
			return string.Format("<div{0}{1}>{2}</div>", id, cls, textboxText.Text);
		}
	}
}
