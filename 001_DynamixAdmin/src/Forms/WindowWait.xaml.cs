using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Threading;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowWait.xaml
    /// </summary>
    public partial class WindowWait : Window
    {
        bool closeRequest;
        Action WaitCanceled = null;

        public WindowWait()
        {
            InitializeComponent();
            closeRequest = false;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Without a cancel callback the wait cannot be aborted, so the button stays hidden.
            if (WaitCanceled == null)
                buttonAbort.Visibility = Visibility.Hidden;
            else
                buttonAbort.Visibility = Visibility.Visible;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Only Abort and CloseWait set closeRequest, so any other close is refused. When a
            // cancel callback exists, that close attempt becomes an abort once Closing returns,
            // since the window can't be closed again while it is closing.
            if (!closeRequest)
            {
                e.Cancel = true;
                if (WaitCanceled != null) Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(Abort));
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            if (Owner!=null)
            {
                Owner.IsEnabled = true;
                Owner.Activate();
            }            
        }

        private void buttonAbort_Click(object sender, RoutedEventArgs e)
        {
            Abort();
        }

        public void Abort()
        {
            App.Communication.CancelAsyncAction();
            if (WaitCanceled!=null)WaitCanceled();
            // Set before Close; otherwise Window_Closing would cancel the close and call Abort
            // again.
            closeRequest = true;
            Close();
        }

        public void WaitCancelHandler(Action callback)
        {
            WaitCanceled = callback;
        }

        public void CloseWait()
        {
            closeRequest = true;
            Close();
        }
    }
}
