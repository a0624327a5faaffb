/*
 * Loads an RTF license into the window's flow document. A missing file, or a file that loads as
 * empty, is replaced with a short message instead of an exception.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Shapes;

namespace DynamixAdmin.Windows
{
    /// <summary>
    /// Interaction logic for WindowLicense.xaml
    /// </summary>
    public partial class WindowLicense : Window
    {
        private WindowLicense()
            : base()
        {
            InitializeComponent();
        }

        public WindowLicense(string fileLicense)
            : this()
        {
            // The range covers the whole document, so loading into it replaces all existing
            // content.
            TextRange rangeOfText = new TextRange(fdocLicense.ContentStart, fdocLicense.ContentEnd);

            if (!System.IO.File.Exists(fileLicense))
            {
                rangeOfText.Text = "License file not found.";
                return;
            }

            using (FileStream fStream = System.IO.File.OpenRead(fileLicense))
            {
                // Load throws when the stream is not valid RTF.
                rangeOfText.Load(fStream, DataFormats.Rtf);
            }

            // Catches a file that exists but gives no text after loading.
            if (rangeOfText.IsEmpty)
                rangeOfText.Text = "Can't read license file.";
        }

        public static void ShowLicense(Window owner = null)
        {
            // Reads license.rtf from App.AppDirectory, which must already have been set by
            // startup.
            WindowLicense licenseWindow = new WindowLicense(System.IO.Path.Combine(App.AppDirectory, "license.rtf"));
            licenseWindow.Owner = owner;
            
            licenseWindow.ShowDialog();
        }
    }
}
