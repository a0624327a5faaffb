#region Using directives

using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using DynamixAdmin.Controls;
using DynamixAdmin.Kernel;

#endregion

namespace DynamixAdmin.Windows
{
	/// <summary>
	/// Interaction logic for WindowUrl.xaml
	/// </summary>
	public partial class WindowUrl : Window
	{
		public WindowUrl()
		{
			InitializeComponent();
		}

		#region public interface.
		/// <summary>
		/// Receive user interface to configure url.
		/// </summary>
		/// <param name="owner">The owner of this dialog.</param>
		/// <param name="url">The initial url setting if any.</param>
		/// <returns>If cancel return empty, otherwise url specified.</returns>
		public static string GetUrl(Window owner, string url = "")
		{
			// initiate instance
			WindowUrl wnd = new WindowUrl();
			// Set before ShowDialog so that CenterOwner can position the dialog.
			wnd.Owner = owner;

			// has initial url
			if (!String.IsNullOrWhiteSpace(url)) wnd.Url = url;

			// display dialog
			if (wnd.ShowDialog() == true)
			return wnd.Url; else return String.Empty;
		}
		#endregion

		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			// Focus starts on the host part, the only field with no default item.
			textboxAddress.Focus();
		}

		private void textboxAddress_TextChanged(object sender, TextChangedEventArgs e)
		{

		}

		private void comboboxDomain_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{

		}

		private void buttonOK_Click(object sender, RoutedEventArgs e)
		{
			// A blank address is rejected before Url is built, so validation never sees a host
			// made only of subdomain and domain.
			if (String.IsNullOrWhiteSpace(textboxAddress.Text))
			{
				// display dialog to prompt user
				System.Windows.MessageBox.Show("Url address is empty, please enter a url address.", "Empty", MessageBoxButton.OK, MessageBoxImage.Exclamation);
				textboxAddress.Focus();
			}

			// validate url
			else if (!App.RegexProvider.IsMatch(Url, RegexProvider.RegexRule.Url))
			{
				// display dialog to prompt user
				System.Windows.MessageBox.Show("Url is invalid, please enter a valid url.", "Invalid url", MessageBoxButton.OK, MessageBoxImage.Hand);
			}

			else
			{
				// dialog confirmation result
				DialogResult = true;
				Close();
			}
		}

		/// <summary>
		/// Currently used url.
		/// </summary>
		public string Url
		{
			get
			{
				UriBuilder builder = new UriBuilder(comboboxSchema.Text,
				(!String.IsNullOrWhiteSpace(comboboxSubdomain.Text) ? comboboxSubdomain.Text + "." : "") +
					textboxAddress.Text +
					(!String.IsNullOrWhiteSpace(comboboxDomain.Text) ? "." + comboboxDomain.Text : ""));

				// path is specified
				if (!String.IsNullOrWhiteSpace(textboxPath.Text)) builder.Path = textboxPath.Text;

				return builder.ToString();
			}
			set
			{
			}
		}
	}
}
