/*
 * Checks the kernel's static helpers, its regex rules and its asynchronous request path with
 * xUnit. The Core and RegexProvider tests call pure methods and compare their results. The
 * WpfCommunication tests start a local HttpListener on a port from ZalsaRixTests.FreePort and
 * build a communication object bound to the test thread's dispatcher. Each then drives one request
 * through Exchange.Send, which pumps that dispatcher until the callback runs. Each server lives in
 * a using block, so disposing the listener ends its thread when the test finishes.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Threading;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Library;
using Xunit;
using Rule = DynamixAdmin.Kernel.RegexProvider.RegexRule;

namespace DynamixAdmin.Tests
{
    public class KernelTests
    {
        /// <summary>
        /// Put in front of each canned XML answer so the server's reply reads as a full XML
        /// document.
        /// </summary>
        private const string Header = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>";

        #region Core
        [Fact]
        public void CoreBuildsTheAddressesOfBothPlatforms()
        {
            var site = new Uri("http://127.0.0.1:8080/cms/");
            // The two platforms differ here in the script name and extension: administrator.php
            // for PHP and administrator.ashx for ASP.NET.
            Assert.Equal("http://127.0.0.1:8080/cms/administrator.php", Core.CreateAdministratorUrl(site, Platform.PHP).AbsoluteUri);
            Assert.Equal("http://127.0.0.1:8080/cms/administrator.ashx", Core.CreateAdministratorUrl(site, Platform.ASPNET).AbsoluteUri);
            Assert.Equal("http://127.0.0.1:8080/cms/index.php?page=about", Core.CreateSiteUrl(site, Platform.PHP, "page=about").AbsoluteUri);
            Assert.Equal("http://127.0.0.1:8080/cms/default.aspx?option=syndication", Core.CreateSiteUrl(site, Platform.ASPNET, "option=syndication").AbsoluteUri);
            // GetPlatform ignores case, as "asp.net" and "PHP" show, and throws FormatException
            // for a name it doesn't know.
            Assert.Equal(Platform.ASPNET, Core.GetPlatform("asp.net"));
            Assert.Equal(Platform.PHP, Core.GetPlatform("PHP"));
            Assert.Throws<FormatException>(() => Core.GetPlatform("JSP"));
            Assert.Equal("true", Core.BooleanToString(true));
            Assert.Equal("flashes", Core.GetMediaFolder(MediaType.Flash));
        }

        [Fact]
        public void CoreChecksPageNames()
        {
            Assert.True(Core.IsReservedName("Administrator"));
            Assert.False(Core.IsReservedName("about-us"));
            Assert.True(Core.IsValidPageName("about-us"));
            // A name of only whitespace, an all-digit name and a 101-character name are all
            // refused.
            Assert.False(Core.IsValidPageName(" "));
            Assert.False(Core.IsValidPageName("2024"));
            Assert.False(Core.IsValidPageName(new string('a', 101)));
            // The shape check lets bad characters through, for the ContentFileName clean-up.
            Assert.True(Core.IsValidPageName("about us!"));
        }
        #endregion

        #region RegexProvider
        [Theory]
        [InlineData(Rule.Normal, "My Site: v1.0_a-b", "#")]
        [InlineData(Rule.Description, "Closed.\r\nBack soon!", "<>")]
        [InlineData(Rule.Username, "admin_1.x-y", " ")]
        [InlineData(Rule.ContentFileName, "about-us_2", "é")]
        [InlineData(Rule.ContentText, "Who we are (and why)?", "#")]
        [InlineData(Rule.ContentText, "One line", "\n")]
        [InlineData(Rule.ContentTextAndLine, "Pages, posts\r\nand more", "#")]
        [InlineData(Rule.MenuTitle, "Home & News", "<")]
        [InlineData(Rule.AZaz09Space, "Side Panel 2", "_")]
        [InlineData(Rule.Password, "Latest posts", "!")]
        public void NewRulesAcceptGoodAndEmptyValuesAndStripBadCharacters(Rule rule, string good, string bad)
        {
            var regex = new RegexProvider();
            Assert.True(regex.IsMatch(good, rule));
            // The empty string matches every rule listed, so a blank field passes the check.
            Assert.True(regex.IsMatch("", rule));
            Assert.False(regex.IsMatch(good + bad, rule));
            // Replace removes bad characters wherever they sit; for Normal, "#My Site: v1.0_a-b#"
            // becomes "My Site: v1.0_a-b".
            Assert.Equal(good, regex.Replace(bad + good + bad, rule));
        }

        [Fact]
        public void PageNameRuleAcceptsPageNamesOnly()
        {
            var regex = new RegexProvider();
            Assert.True(regex.IsMatch("about-us", Rule.PageName));
            Assert.False(regex.IsMatch("about us", Rule.PageName));
            // A URL fails too, so colons and slashes are outside this rule.
            Assert.False(regex.IsMatch("http://example.com", Rule.PageName));
        }

        [Fact]
        public void EmailRuleTakesOneWholeAddress()
        {
            var regex = new RegexProvider();
            Assert.True(regex.IsMatch("webmaster@localhost.test", Rule.Email));
            Assert.True(regex.IsMatch("a@mail.example", Rule.Email));
            Assert.True(regex.IsMatch("john.doe@mail.example", Rule.Email));
            // The address must fill the whole string; one inside a sentence doesn't match.
            Assert.False(regex.IsMatch("write to ann@mail.example today", Rule.Email));
        }
        #endregion

        #region WpfCommunication
        /// <summary>
        /// Answers each request with the given text, after an optional delay.
        /// </summary>
        private static HttpListener Serve(int port, string answer, int delayMilliseconds = 0)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
            listener.Start();
            // The loop answers one request at a time and sleeps delayMilliseconds before each
            // reply, so a test can act while the request is still open.
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // Once the caller disposes the listener, GetContext throws and the empty
                        // catch ends the thread quietly.
                        var context = listener.GetContext();
                        Thread.Sleep(delayMilliseconds);
                        byte[] body = Encoding.UTF8.GetBytes(answer);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        private static WpfCommunication Communication(int port)
        {
            // Binding to the current dispatcher puts callbacks on the test thread, which
            // Exchange.Send checks before it records the result.
            return new WpfCommunication(Dispatcher.CurrentDispatcher)
            {
                ResultProvider = new ResultProvider(),
                RequestUri = new Uri(string.Format("http://127.0.0.1:{0}/administrator.php", port))
            };
        }

        [Fact]
        public void FailedAnswerCarriesTheServersNumberAndMessage()
        {
            int port = ZalsaRixTests.FreePort();
            using (Serve(port, Header + "<FenvevelDynamixResponse Status=\"FAILED\"><Error>12</Error><Message>Wrong password</Message></FenvevelDynamixResponse>"))
            {
                var communication = Communication(port);
                // False means the callback ran with a failed result; null would mean it never ran
                // within the timeout.
                Assert.False(Exchange.Send(communication, "<request />"));
                // The error number and message come from the Error and Message elements of the
                // FAILED answer.
                Assert.Equal(12, communication.Exception.ErrorNumber);
                Assert.Equal("Wrong password", communication.Exception.Message);
            }
        }

        [Fact]
        public void AnswerThatIsNotXmlIs1000AndKeepsTheRawText()
        {
            int port = ZalsaRixTests.FreePort();
            using (Serve(port, "Fatal error: database down"))
            {
                var communication = Communication(port);
                Assert.False(Exchange.Send(communication, "<request />"));
                // Text that doesn't parse as XML is reported as error 1000, and Result still holds
                // the body unchanged.
                Assert.Equal(1000, communication.Exception.ErrorNumber);
                Assert.Equal("Fatal error: database down", communication.Result);
            }
        }

        [Fact]
        public void ClosedPortIsError8()
        {
            // The port was just released, so nothing listens on it and the connection is refused,
            // which surfaces as error 8.
            var communication = Communication(ZalsaRixTests.FreePort());
            Assert.False(Exchange.Send(communication, "<request />"));
            Assert.Equal(8, communication.Exception.ErrorNumber);
            Assert.False(string.IsNullOrEmpty(communication.Exception.Message));
        }

        [Fact]
        public void CancelledRequestNeverCallsBack()
        {
            int port = ZalsaRixTests.FreePort();
            using (Serve(port, Header + "<FenvevelDynamixResponse Status=\"OK\" />", 500))
            {
                var communication = Communication(port);
                // The server waits 500 ms, CancelAsyncAction runs right after sending, and Send
                // waits 2000 ms; null shows that no callback arrived in that window.
                Assert.Null(Exchange.Send(communication, "<request />", 2000, communication.CancelAsyncAction));
            }
        }
        #endregion
    }
}
