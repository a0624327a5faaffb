/*
 * Modal picker that lists media of one MediaType in a hosted list control and returns the chosen
 * MediaEntity, or null on cancel. A media name can be chosen before the dialog opens. It is only
 * stored at first, because the list is filled when the window loads. Once loading completes, the
 * stored name is selected, or the first item when none was given. The Select button closes the
 * dialog only when an item is selected.
 */
using System.Windows;

using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Library;
using DynamixAdmin.Kernel.Entity;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowMediaList.xaml
    /// </summary>
    public partial class WindowMediaList : Window
    {
        private string selectedmedia;
        private MediaType mediaType;

        /// <summary>
        /// Private so callers must supply the media type, which Window_Loaded passes to LoadMedia.
        /// </summary>
        private WindowMediaList()
        {
            this.InitializeComponent();
        }

        public WindowMediaList(MediaType mediatype, string prompt = "") : this()
        {
            this.labelPrompt.Content = prompt;
            this.mediaType = mediatype;
        }

        /// <summary>
        /// The list is filled only now, so any preselected name must already be stored through
        /// SelectMedia before the window is shown.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            this.medialist.Owner = this;
            this.medialist.LoadMedia(this.mediaType);
        }

        /// <summary>
        /// SelectMedia is called before ShowDialog so the name is in place when loading finishes; a
        /// blank medianame leaves the default of selecting the first item.
        /// </summary>
        public static MediaEntity GetMedia(Window owner, MediaType mediatype, string medianame = "", string prompt = "")
        {
            WindowMediaList window = new WindowMediaList(mediatype, prompt);
            if (!string.IsNullOrWhiteSpace(medianame))
                window.SelectMedia(medianame);
            window.Owner = owner;
            if (window.ShowDialog() == true)
                return window.GetSelectedMedia();
            return null;
        }

        private void buttonSelect_Click(object sender, RoutedEventArgs e)
        {
            if (this.medialist.GetSelectedMedia() == null)
                MessageBox.Show("Please select a " + this.mediaType.ToString() + ".", "", MessageBoxButton.OK, MessageBoxImage.Exclamation);
            else
            {
                this.DialogResult = true;
                this.Close();
            }
        }

        /// <summary>
        /// Selection is deferred to this point because the list has no items to select until
        /// loading is done.
        /// </summary>
        private void medialist_LoadMediaCompleted()
        {
            if (!string.IsNullOrWhiteSpace(this.selectedmedia))
                this.medialist.SelectMedia(this.selectedmedia);
            else
                this.medialist.SelectMedia(0);
        }

        public void SelectMedia(string medianame)
        {
            this.selectedmedia = medianame;
        }

        public MediaEntity GetSelectedMedia()
        {
            return this.medialist.GetSelectedMedia();
        }
    }
}
