// Stand-in for the Dynamix CMS's admin handler: the HTTP side. It answers POSTs to
// administrator.php and administrator.ashx on 127.0.0.1 with what CmsSite makes of the body.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace DynamixCms
{
    public class CmsServer : IDisposable
    {
        private readonly CmsSite site;
        private readonly HttpListener listener = new HttpListener();

        public CmsServer(CmsSite site, int port)
        {
            this.site = site;
            SiteUrl = string.Format("http://127.0.0.1:{0}/", port);
            site.SiteUrl = SiteUrl;
            listener.Prefixes.Add(SiteUrl);
        }

        public string SiteUrl { get; private set; }

        public void Start()
        {
            listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        private void Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            string path = context.Request.Url.AbsolutePath;
            using (HttpListenerResponse response = context.Response)
            {
                if (context.Request.HttpMethod != "POST" || (path != "/administrator.php" && path != "/administrator.ashx"))
                {
                    response.StatusCode = 404;
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    body = reader.ReadToEnd();
                byte[] answer = Encoding.UTF8.GetBytes(site.Handle(body));
                response.ContentType = "text/xml; charset=utf-8";
                response.ContentLength64 = answer.Length;
                response.OutputStream.Write(answer, 0, answer.Length);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
