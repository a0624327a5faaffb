using System;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Threading;

namespace DynamixAdmin.Kernel
{
    /// <summary>
    /// Sends a request to the site's admin handler without blocking the window, and hands the
    /// answer to the callback on the dispatcher's thread. One request is under way at a time.
    /// </summary>
    public class WpfCommunication
    {
        private readonly Dispatcher dispatcher;
        private AsyncCall current;

        public WpfCommunication(Dispatcher dispatcher)
        {
            this.dispatcher = dispatcher;
        }

        public ResultProvider ResultProvider { get; set; }
        public Uri RequestUri { get; set; }
        /// <summary>
        /// The error of the last failed request: 1 to 8 for the transport, else ResultProvider's.
        /// </summary>
        public ReactionException Exception { get; private set; }
        /// <summary>
        /// The raw text of the last answer.
        /// </summary>
        public string Result { get; private set; }

        /// <summary>
        /// POSTs the request text to RequestUri; the callback gets true when the answer is a
        /// successful response, and runs exactly once unless the request is cancelled.
        /// </summary>
        public void PerformAsyncRequest(string request, Action<bool> callback)
        {
            var call = new AsyncCall { Callback = callback };
            current = call;
            try
            {
                call.Body = Encoding.UTF8.GetBytes(request);
                call.Request = (HttpWebRequest)WebRequest.Create(RequestUri);
                call.Request.Method = "POST";
                call.Request.ContentType = "text/xml; charset=utf-8";
                call.Request.ContentLength = call.Body.Length;
                // A new connection each time: a kept-alive one that the server has closed meanwhile
                // would fail the POST, which is not retried.
                call.Request.KeepAlive = false;
            }
            catch (Exception ex)
            {
                Fail(call, 1, ex);
                return;
            }
            try
            {
                call.Request.BeginGetRequestStream(RequestStreamCallback, call);
            }
            catch (Exception ex)
            {
                Fail(call, 6, ex);
            }
        }

        /// <summary>
        /// Aborts the request under way; its callback is not called.
        /// </summary>
        public void CancelAsyncAction()
        {
            AsyncCall call = current;
            if (call == null)
                return;
            call.Canceled = true;
            if (call.Request != null)
                call.Request.Abort();
        }

        private void RequestStreamCallback(IAsyncResult asyncResult)
        {
            var call = (AsyncCall)asyncResult.AsyncState;
            Stream stream;
            try
            {
                stream = call.Request.EndGetRequestStream(asyncResult);
            }
            catch (Exception ex)
            {
                Fail(call, 5, ex);
                return;
            }
            try
            {
                using (stream)
                    stream.Write(call.Body, 0, call.Body.Length);
            }
            catch (Exception ex)
            {
                Fail(call, 1, ex);
                return;
            }
            try
            {
                call.Request.BeginGetResponse(ResponseCallback, call);
            }
            catch (Exception ex)
            {
                Fail(call, 4, ex);
            }
        }

        private void ResponseCallback(IAsyncResult asyncResult)
        {
            var call = (AsyncCall)asyncResult.AsyncState;
            HttpWebResponse response;
            try
            {
                response = (HttpWebResponse)call.Request.EndGetResponse(asyncResult);
            }
            catch (WebException ex) when (ex.Status == WebExceptionStatus.ProtocolError)
            {
                Fail(call, 2, ex);
                return;
            }
            catch (Exception ex)
            {
                Fail(call, 7, ex);
                return;
            }
            string text;
            try
            {
                using (response)
                using (var reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
                    text = reader.ReadToEnd();
            }
            catch (Exception ex)
            {
                Fail(call, 3, ex);
                return;
            }
            Complete(call, () =>
            {
                Exception = null;
                Result = text;
                bool status = ResultProvider.PerformResult(text);
                if (!status)
                    Exception = ResultProvider.Exception;
                return status;
            });
        }

        /// <summary>
        /// A transport failure; a connection that can't be made is 8 at whatever step it shows.
        /// </summary>
        private void Fail(AsyncCall call, int errorNumber, Exception ex)
        {
            var webException = ex as WebException;
            if (webException != null && (webException.Status == WebExceptionStatus.ConnectFailure || webException.Status == WebExceptionStatus.NameResolutionFailure))
                errorNumber = 8;
            Complete(call, () =>
            {
                Exception = new ReactionException(errorNumber, ex.Message);
                Result = null;
                return false;
            });
        }

        private void Complete(AsyncCall call, Func<bool> finish)
        {
            dispatcher.BeginInvoke(DispatcherPriority.Normal, (Action)(() =>
            {
                if (call.Canceled)
                    return;
                if (current == call)
                    current = null;
                call.Callback(finish());
            }));
        }

        private class AsyncCall
        {
            public HttpWebRequest Request;
            public byte[] Body;
            public Action<bool> Callback;
            public bool Canceled;
        }
    }
}
