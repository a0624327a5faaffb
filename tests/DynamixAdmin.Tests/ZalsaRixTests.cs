/*
 * Tests the shared library's about dialog, licence lookups, address builders, the BorderLine
 * control and the synchronous Communication class. Most tests call static members and compare
 * strings. The dialog and control tests create real WinForms objects, which is why parallel test
 * runs are switched off for the assembly. The Communication test runs a two-request HttpListener
 * on a background thread. FreePort supplies local ports both to these tests and to KernelTests.
 */
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZalsaRix;
using ZalsaRix.Controls;
using ZalsaRix.Forms;
using ZalsaRix.Internet;
using ZalsaRix.Internet.Library;

// Mono's WinForms initialises itself racily when tests on other threads run beside it.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DynamixAdmin.Tests
{
    public class ZalsaRixTests
    {
        [Fact]
        public void AboutDialogShowsNameVersionCopyrightLicenceAndLogo()
        {
            // A null image still leaves a 410 by 37 logo in the picture box, so the form falls
            // back to an image of its own.
            using (var form = new FormAbout("Example", "1.2.3", "2026", (Image)null, ZalsaRixLicenses.OpenSource, "More"))
            {
                Assert.Equal("About Example", form.Text);
                Assert.Equal("Version 1.2.3", form.Controls["labelVersion"].Text);
                Assert.Equal("Copyright © 2026 ZalsaRix.", form.Controls["labelCopyright"].Text);
                Assert.Equal("More", form.Controls["labelAdditional"].Text);
                Assert.Equal("Fenvevel Open Source License", form.Controls["linkLabelLicense"].Text);
                var logo = ((PictureBox)form.Controls["pictureBoxLogo"]).Image;
                Assert.Equal(new Size(410, 37), logo.Size);
            }
        }

        /// <summary>
        /// Codes match regardless of case and with or without the hyphen, so "exsosl" and "EXS-FL"
        /// both resolve.
        /// </summary>
        [Theory]
        [InlineData("EXS-FL", ZalsaRixLicenses.Free, "Fenvevel Free License")]
        [InlineData("exsosl", ZalsaRixLicenses.OpenSource, "Fenvevel Open Source License")]
        [InlineData("Exs-Cl", ZalsaRixLicenses.Commercial, "Fenvevel Commercial License")]
        public void LicenceCodesInBothSpellingsMapToLicenceAndTitle(string code, ZalsaRixLicenses license, string title)
        {
            Assert.Equal(license, ZalsaRixLicense.GetLicense(code));
            Assert.Equal(title, ZalsaRixLicense.GetLicenseTitle(code));
            Assert.Equal(title, ZalsaRixLicense.GetLicenseTitle(license));
        }

        [Fact]
        public void UnknownLicenceCodeHasNoTitleAndNoLicence()
        {
            // An unknown code fails in two ways: the title lookup returns an empty string, while
            // the licence lookup throws FormatException.
            Assert.Equal(string.Empty, ZalsaRixLicense.GetLicenseTitle("GPL"));
            Assert.Throws<FormatException>(() => ZalsaRixLicense.GetLicense("GPL"));
        }

        [Fact]
        public void LicenceAddressesPointAtEachLicencePage()
        {
            Assert.Equal("http://www.vendor-software.example/licenses/eosl.html", ZalsaRixInternet.GetLicensesAddress(ZalsaRixLicenses.OpenSource));
            Assert.Equal("http://www.vendor-software.example/licenses/efl.html", ZalsaRixNetwork.GetLicensesAddress((ZalsaRixLicenses)9));
            Assert.Equal("http://www.vendor-software.example/licenses/exsfl.html", License.GetLicenseUri(ZalsaRixLicenses.Free).ToString());
            Assert.Equal("http://www.vendor-software.example/licenses/exscl.html", License.GetLicenseUri(ZalsaRixLicenses.Commercial).ToString());
            // Casting 9 to the enum yields the bare licences folder here, while ZalsaRixNetwork
            // above maps the same value to efl.html.
            Assert.Equal("http://www.vendor-software.example/licenses/", License.GetLicenseUri((ZalsaRixLicenses)9).ToString());
        }

        [Fact]
        public void InternetAddressesAreBuiltOnTheVendorDomain()
        {
            Assert.Equal("http://www.vendor-software.example/software/index.php?software=dynamix", Software.GetRedirectorUri("dynamix").ToString());
            Assert.Equal("support@vendor-software.example", Email.Support);
            Assert.Equal("sydanex@vendor-software.example", ZalsaRixNetwork.EmailUrl(ZalsaRixEmail.Sydanex));
            Assert.Equal("http://www.vendor-software.example/software/Tool.xml", ZalsaRixInternet.SoftwareInformationUrl("Tool"));
        }

        [Fact]
        public void BorderLineKeepsTwoPixelsWhenResizedOrTurned()
        {
            // Setting a 100 by 30 size on a horizontal line keeps the width and forces the height
            // to 2.
            using (var line = new BorderLine { Size = new Size(100, 30) })
            {
                Assert.Equal(new Size(100, 2), line.Size);
                // Turning the line vertical moves the length to the height, so 100 wide becomes
                // 100 high.
                line.BorderLinePolarity = BorderLine.LinePolarity.Vertical;
                Assert.Equal(new Size(2, 100), line.Size);
                // Setting the same polarity again leaves the size alone instead of swapping it
                // back.
                line.BorderLinePolarity = BorderLine.LinePolarity.Vertical;
                Assert.Equal(new Size(2, 100), line.Size);
                // While the line is vertical, a resize keeps the new height of 60 and pins the
                // width to 2.
                line.Size = new Size(40, 60);
                Assert.Equal(new Size(2, 60), line.Size);
            }
        }

        [Fact]
        public void CommunicationReadsTheBodyOrReportsTheMissingPage()
        {
            int port = FreePort();
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(string.Format("http://127.0.0.1:{0}/", port));
                listener.Start();
                var server = new Thread(() =>
                {
                    // Exactly two requests are served, one for each Connect below, and then the
                    // thread ends so that Join can return.
                    for (int i = 0; i < 2; i++)
                    {
                        var context = listener.GetContext();
                        bool found = context.Request.Url.AbsolutePath == "/page";
                        context.Response.StatusCode = found ? 200 : 404;
                        byte[] body = Encoding.UTF8.GetBytes(found ? "hello" : "missing");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                server.Start();

                // Connect runs synchronously and returns the body as Data when the status is 200.
                var ok = new Communication(new Uri(string.Format("http://127.0.0.1:{0}/page", port))).Connect();
                Assert.False(ok.HasError);
                Assert.Equal("hello", ok.Data);

                var missing = new Communication(new Uri(string.Format("http://127.0.0.1:{0}/none", port))).Connect();
                // On a 404 the body the server sent is dropped: Data is empty and Exception holds
                // the WebException.
                Assert.True(missing.HasError);
                Assert.Equal(string.Empty, missing.Data);
                Assert.IsType<WebException>(missing.Exception);
                server.Join(5000);
            }
        }

        internal static int FreePort()
        {
            // Port 0 makes the system choose an unused loopback port. The listener is stopped at
            // once so that the caller can bind that port itself.
            var socket = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            int port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }
    }
}
