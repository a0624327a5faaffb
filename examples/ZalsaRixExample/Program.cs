using System;
using System.Drawing;
using ZalsaRix;
using ZalsaRix.Forms;
using ZalsaRix.Internet;

namespace ZalsaRixExample
{
    /// <summary>
    /// Prints a few of the vendor's addresses, then shows the About dialog of a program.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Console.WriteLine("Redirector: " + Software.GetRedirectorUri("dynamix"));
            Console.WriteLine("Licence:    " + License.GetLicenseUri(ZalsaRixLicenses.OpenSource));
            Console.WriteLine("Web site:   " + WebSite.ZalsaRixUri);
            Console.WriteLine("Support:    " + Email.Support);

            FormAbout.Show(null, "Example Program", "1.0.0", DateTime.Now.Year.ToString(), (Image)null,
                ZalsaRixLicenses.OpenSource, "An example of the ZalsaRix libraries.");
        }
    }
}
