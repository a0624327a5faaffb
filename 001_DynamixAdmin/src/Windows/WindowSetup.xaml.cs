/*
 * Offers two maintenance actions, configuration reset and database setup, each confirmed by the
 * user and then sent as an asynchronous request through App.Communication. While a request runs, a
 * wait display is shown with CommunicationCanceled as its cancel callback, and the result callback
 * closes it before showing an error or a success message.
 */
using System.Windows;
using System.Windows.Threading;
using DynamixAdmin.Kernel;

namespace DynamixAdmin.Windows {
    /// <summary>
    /// Interaction logic for WindowSetup.xaml
    /// </summary>
    public partial class WindowSetup : Window {
        public WindowSetup() {
            InitializeComponent();
        }

        /// <summary>
        /// Given to App.ShowWait as the cancel callback; it only closes this window's wait display.
        /// </summary>
        private void CommunicationCanceled() {
            App.CloseWait(this);
        }

        private void buttonConfigurationReset_Click(object sender, RoutedEventArgs e) {
            if (MessageBox.Show("Do you want to reset configuration?", "Reset", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                App.ShowWait(this, CommunicationCanceled);
                App.Communication.PerformAsyncRequest(RequestProvider.ConfigurationReset(), ResetResult);
            }
        }

        private void ResetResult(bool status) {
            App.CloseWait(this);
            if (!status) {
                App.DisplayError(this);
            } else {
                MessageBox.Show("Reset successful.", "Reset successful", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                // DialogResult can be set only when the window was opened with ShowDialog, which
                // then returns true to the caller.
                DialogResult = true;
                Close();
            }
        }

        private void buttonDatabaseSetup_Click(object sender, RoutedEventArgs e) {
            if (MessageBox.Show("Do you want to setup database?", "Database", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes) {
                App.ShowWait(this, CommunicationCanceled);
                App.Communication.PerformAsyncRequest(RequestProvider.MaintenanceDatabaseSetup(), MaintenanceDatabaseSetupResult);
            }
        }

        private void MaintenanceDatabaseSetupResult(bool status) {
            App.CloseWait(this);
            if (!status) {
                App.DisplayError(this);
            } else MessageBox.Show("Database setup successful.", "Database", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }
    }
}
