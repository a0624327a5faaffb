#region Using directives

using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using DynamixAdmin.Controls;
using DynamixAdmin.Kernel;
using DynamixAdmin.Site;

#endregion

namespace DynamixAdmin.Site.Maintenance
{
	/// <summary>
	/// Interaction logic for WindowSetup.xaml
	/// </summary>
	public partial class WindowSetup : Window
	{
		#region   constructor.
		/// <summary>
		/// Instantiate setup window.
		/// </summary>
		public WindowSetup()
		{
			// The Help button and the Help command binding both route to Help_Executed.
			InitializeComponent();
		}
		#endregion
		#region   communication.
		/// <summary>
		/// User manually cancel communication process.
		/// </summary>
		private void CommunicationCanceled()
		{
			// stop wait frame
			App.CloseWait(this);
		}
		#endregion
		#region   help.
		/// <summary>
		/// Help requested.
		/// </summary>
		private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
		{
			// The topic key is passed unchanged to App.DisplayHelp.
			App.DisplayHelp("MaintenanceSetup");
		}
		#endregion
		#region   dynamix configuration.
		/// <summary>
		/// Request to reset dynamix configuration.
		/// </summary>
		private void buttonConfigurationReset_Click(object sender, RoutedEventArgs e)
		{
			// confirmation request
			if (System.Windows.MessageBox.Show("Do you want to reset configuration?", "Reset", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				// display wait frame
				App.ShowWait(this, CommunicationCanceled);

				// reset configuration to database
				App.Communication.PerformAsyncRequest(RequestProvider.ConfigurationReset(), ResetResult);
			}
		}
		/// <summary>
		/// The reset request result has arrived.
		/// </summary>
		private void ResetResult(bool status)
		{
			// stop wait frame
			App.CloseWait(this);

			// request failed
			if (!status)
			{
				// The wait frame is already closed here, so the error is shown on its own. The
				// window stays open and DialogResult stays unset.
				App.DisplayError(this);
				return;
			}

			// successfull
			System.Windows.MessageBox.Show("Reset successful.", "Reset successful", MessageBoxButton.OK, MessageBoxImage.Asterisk);

			// setup configuration flag
			DialogResult = true;
			// DialogResult true tells the caller that a reset happened. Assigning it requires the
			// window to have been shown with ShowDialog.
			Close();
		}
		#endregion
		#region   dynamix database.
		/// <summary>
		/// Request to reset dynamix database to default settings.
		/// </summary>
		private void buttonDatabaseSetup_Click(object sender, RoutedEventArgs e)
		{
			// confirmation request
			if (System.Windows.MessageBox.Show("Do you want to setup database?", "Database", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
			{
				// display wait frame
				App.ShowWait(this, CommunicationCanceled);

				// perform database setup
				App.Communication.PerformAsyncRequest(RequestProvider.MaintenanceDatabaseSetup(), MaintenanceDatabaseSetupResult);
			}
		}
		/// <summary>
		/// The database setup request result has arrived.
		/// </summary>
		private void MaintenanceDatabaseSetupResult(bool status)
		{
			// stop wait frame
			App.CloseWait(this);

			// request failed
			if (!status)
			{
				// The wait frame is closed before this point in both branches. A failure leaves
				// the window open so the user can try again.
				App.DisplayError(this);
				return;
			}

			// successfull
			else
			System.Windows.MessageBox.Show("Database setup successful.", "Database", MessageBoxButton.OK, MessageBoxImage.Asterisk);
		}
		#endregion
	}
}
