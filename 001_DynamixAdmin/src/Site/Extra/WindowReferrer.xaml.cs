/*
 * Lists the site's referrers fetched from the server and lets the user open one in a browser or
 * clear them all. Loading fires the Refresh click, so the first load and later refreshes share one
 * path. Refresh and clear each show a wait indicator with a cancel callback, then send a request
 * through App.Communication. Each result callback closes the wait first, then shows an error or
 * the outcome. A successful clear closes the window with DialogResult set to true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Diagnostics;

using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Site.Extra
{
	/// <summary>
	/// Interaction logic for WindowReferrer.xaml
	/// </summary>
	public partial class WindowReferrer : Window
	{
		public WindowReferrer()
		{
			this.InitializeComponent();
		}

		// --- Events

		private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("Referrer");
        }


		private void Window_Loaded(object sender, RoutedEventArgs e)
		{
			buttonRefresh.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
		}

		private void buttonRefresh_Click(object sender, RoutedEventArgs e)
		{
			// The wait indicator's cancel callback only closes the indicator; nothing here stops
			// the request already sent.
			App.ShowWait(this, CommunicationCanceled);
			App.Communication.PerformAsyncRequest(RequestProvider.ReferrerList(), ReferrerResult);
		}

		private void CommunicationCanceled()
		{
			App.CloseWait(this);
		}

		/// <summary>
		/// On failure the list view keeps whatever items it showed before.
		/// </summary>
		private void ReferrerResult(bool status)
		{
			App.CloseWait(this);
			if (!status)
			{
				App.DisplayError(this);
			}
			else
			{
                // Copies the provided referrers into a fresh list, so each refresh gives the list
                // view a new source instance.
                List<ReferrerEntity> refs = new List<ReferrerEntity>();
                foreach (ReferrerEntity re in App.EntityProvider.ProvideReferrers())
                {
                    refs.Add(re);
                }

				listviewReferrer.ItemsSource = refs;
			}
		}

		private void listviewReferrer_MouseDoubleClick(object sender, MouseButtonEventArgs e)
		{
			buttonGoto.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
		}

		private void buttonGoto_Click(object sender, RoutedEventArgs e)
		{
			// With no selection, the button does nothing.
			if (listviewReferrer.SelectedItem != null)
			{
				try
				{
					ReferrerEntity referrer = listviewReferrer.SelectedItem as ReferrerEntity;
					Uri uri;
					// Only absolute http or https URLs are opened; relative or other-scheme values
					// get the error box, and the catch shows the same box if opening fails.
					if (referrer != null && Uri.TryCreate(referrer.Referrer, UriKind.Absolute, out uri)
						&& (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
						Process.Start(uri.AbsoluteUri);
					else
						MessageBox.Show("Can't go to the referrer url", "", MessageBoxButton.OK, MessageBoxImage.Error);
				}
				catch
				{
					MessageBox.Show("Can't go to the referrer url", "", MessageBoxButton.OK, MessageBoxImage.Error);
				}
			}
		}

		private void buttonClear_Click(object sender, RoutedEventArgs e)
		{
			// Clearing is destructive on the server, so it asks for confirmation first.
			if (MessageBox.Show("Do you want to delete and clear referrers?", "Clear referrers", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
			{
				App.ShowWait(this, CommunicationCanceled);
                App.Communication.PerformAsyncRequest(RequestProvider.ReferrerClear(), ReferrerClearResult);
			}
		}

		private void ReferrerClearResult(bool status)
		{
			App.CloseWait(this);
			if (!status)
			{
				App.DisplayError(this);
			}
			else
			{
				MessageBox.Show("Referrers deleted and cleared.", "", MessageBoxButton.OK, MessageBoxImage.Information);
				// Setting DialogResult only works when the window was shown with ShowDialog.
				this.DialogResult = true;
				this.Close();
			}
		}
	}
}
