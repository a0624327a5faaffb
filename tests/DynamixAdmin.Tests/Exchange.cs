using System;
using System.Threading;
using System.Windows.Threading;
using DynamixAdmin.Kernel;

namespace DynamixAdmin.Tests
{
    /// <summary>
    /// Sends a request through WpfCommunication as a window does and pumps the test thread's
    /// dispatcher until the callback runs, or gives up after the timeout (null: no callback).
    /// </summary>
    internal static class Exchange
    {
        public static bool? Send(WpfCommunication communication, string request, int timeoutMilliseconds = 10000, Action afterSend = null)
        {
            bool? status = null;
            var frame = new DispatcherFrame();
            var dispatcher = Dispatcher.CurrentDispatcher;
            communication.PerformAsyncRequest(request, result =>
            {
                status = Thread.CurrentThread == dispatcher.Thread ? (bool?)result : throw new InvalidOperationException("callback off the dispatcher's thread");
                frame.Continue = false;
            });
            if (afterSend != null)
                afterSend();
            using (new Timer(_ => dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() => frame.Continue = false)), null, timeoutMilliseconds, Timeout.Infinite))
                Dispatcher.PushFrame(frame);
            return status;
        }
    }
}
