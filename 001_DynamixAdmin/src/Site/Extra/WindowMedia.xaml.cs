/*
 * A WPF window for managing server-side media in six kinds: picture, sound, video, flash, document
 * and file. Each kind has its own tab, MediaList control, size label and OpenFileDialog, and the
 * GetXxx helpers map a MediaType to these. Switching tabs loads that tab's list once, with a bool
 * kept in the tab's Tag, while Refresh forces a reload. Add, delete and view each show a wait
 * display and send an async request built by RequestProvider through App.Communication. Their
 * result callbacks close the wait display and then update the list, or for view write the returned
 * content to the temp folder and open it; add and delete callbacks take the media type from the
 * tab selected when they run.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls;
using Microsoft.Win32;
using System.IO;
using DynamixAdmin.Controls;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel.Library;

namespace DynamixAdmin.Site.Extra
{
    /// <summary>
    /// Interaction logic for WindowMedia.xaml
    /// </summary>
    public partial class WindowMedia : Window
    {
        #region Variables

        /// <summary>
        /// These dialogs are created in Window_Loaded and stay null until then. MediaAddResult
        /// reads FileName and SafeFileName back from the same dialog after the request returns, so
        /// the dialog instance doubles as storage for the last chosen file.
        /// </summary>
        private OpenFileDialog ofdPicture;
        private OpenFileDialog ofdSound;
        private OpenFileDialog ofdVideo;
        private OpenFileDialog ofdFlash;
        private OpenFileDialog ofdDocument;
        private OpenFileDialog ofdFile;

        #endregion

        public WindowMedia()
        {
            InitializeComponent();

            // Each Tag holds a "list already loaded" flag. LoadMedia unboxes it with
            // (bool)tabItem.Tag, so every tab must get a bool here before the first
            // SelectionChanged, or the cast would throw on a null Tag.
            tabPictures.Tag = false;
            tabSounds.Tag = false;
            tabVideos.Tag = false;
            tabFlashes.Tag = false;
            tabDocuments.Tag = false;
            tabFiles.Tag = false;
            medialistPicture.Owner = this;
            medialistSound.Owner = this;
            medialistVideo.Owner = this;
            medialistFlash.Owner = this;
            medialistDocument.Owner = this;
            medialistFile.Owner = this;
        }

        #region Shortcuts
        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("Media");
        }
        #endregion

        #region Visual Events
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each dialog allows a single selection, so FileName and SafeFileName name exactly one
            // file. Every dialog starts on the desktop, and both the sound and video filters
            // accept *.ogg.
            ofdPicture = new OpenFileDialog();
            ofdPicture.Filter = "Picture Files (png, jpg, bmp, gif, ico)|*.png;*.jpg;*.bmp;*.gif;*.ico";
            ofdPicture.Title = "Select a picture file";
            ofdPicture.Multiselect = false;
            ofdPicture.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            ofdSound = new OpenFileDialog();
            ofdSound.Filter = "Sound Files (mp3, wav, ogg, wma)|*.mp3;*.wav;*.ogg;*.wma";
            ofdSound.Title = "Select a sound file";
            ofdSound.Multiselect = false;
            ofdSound.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            ofdVideo = new OpenFileDialog();
            ofdVideo.Filter = "Movie Files (mp4, webm, ogg, wmv)|*.mp4;*.webm;*.ogg;*.wmv";
            ofdVideo.Title = "Select a movie file";
            ofdVideo.Multiselect = false;
            ofdVideo.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            ofdFlash = new OpenFileDialog();
            ofdFlash.Filter = "Flash Files (swf, flv)|*.swf;*.flv";
            ofdFlash.Title = "Select a flash file";
            ofdFlash.Multiselect = false;
            ofdFlash.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            ofdDocument = new OpenFileDialog();
            ofdDocument.Filter = "Document Files (txt, doc, docx, pdf, rtf, xps, oxps)|*.txt;*.doc;*.docx;*.pdf;*.rtf;*.xps;*.oxps";
            ofdDocument.Title = "Select a document file";
            ofdDocument.Multiselect = false;
            ofdDocument.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            ofdFile = new OpenFileDialog();
            ofdFile.Filter = "Files|*.*";
            ofdFile.Title = "Select a file";
            ofdFile.Multiselect = false;
            ofdFile.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        }

        /// <summary>
        /// Passed to App.ShowWait as the cancel callback. It only closes this window's wait display
        /// and does nothing to the request itself.
        /// </summary>
        private void CommunicationCanceled()
        {
            App.CloseWait(this);
        }

        #endregion

        #region Media Functions

        /// <summary>
        /// Resolves the selected tab into a media type, its MediaList and its TabItem. It then
        /// loads the list only when forced or when the tab's flag is still false.
        /// GetSelectedMediaType returns only one of the six handled values, so tabItem is always
        /// set when the Tag cast runs.
        /// </summary>
        private void LoadMedia(bool forceLoading=false)
        {
            MediaType mediaType = GetSelectedMediaType();
            MediaList medialist = GetMediaList(mediaType);

            TabItem tabItem = null;
            switch (mediaType)
            {
                case MediaType.Picture: tabItem = tabPictures; break;
                case MediaType.Sound: tabItem = tabSounds; break;
                case MediaType.Video: tabItem = tabVideos; break;
                case MediaType.Flash: tabItem = tabFlashes; break;
                case MediaType.Document: tabItem = tabDocuments; break;
                case MediaType.File: tabItem = tabFiles; break;
            }

            if (forceLoading == true || (bool)tabItem.Tag == false)
            {
                medialist.LoadMedia(mediaType);
                // The flag is set right after LoadMedia is called, so later tab switches skip this
                // tab. Only the Refresh button, passing true, loads it again.
                tabItem.Tag = true;
            }
        }

        private MediaType GetSelectedMediaType()
        {
            if (tabcontrolMedia.SelectedItem == tabPictures) return MediaType.Picture;
            else if (tabcontrolMedia.SelectedItem == tabSounds) return MediaType.Sound;
            else if (tabcontrolMedia.SelectedItem == tabVideos) return MediaType.Video;
            else if (tabcontrolMedia.SelectedItem == tabFlashes) return MediaType.Flash;
            else if (tabcontrolMedia.SelectedItem == tabDocuments) return MediaType.Document;
            else if (tabcontrolMedia.SelectedItem == tabFiles) return MediaType.File;
            // Fallback when no tab matches the selection, for example a null SelectedItem. It is
            // treated the same as the Files tab.
            return MediaType.File;
        }

        /// <summary>
        /// Returns the dialog field for the type. Any value outside the six cases yields null, and
        /// buttonAdd_Click would then fail on ShowDialog.
        /// </summary>
        private OpenFileDialog GetOpenFileDialog(MediaType mediaType)
        {
            OpenFileDialog ofdMedia = null;

            switch (mediaType)
            {
                case MediaType.Picture: ofdMedia = ofdPicture; break;
                case MediaType.Sound: ofdMedia = ofdSound; break;
                case MediaType.Video: ofdMedia = ofdVideo; break;
                case MediaType.Flash: ofdMedia = ofdFlash; break;
                case MediaType.Document: ofdMedia = ofdDocument; break;
                case MediaType.File: ofdMedia = ofdFile; break;
            }

            return ofdMedia;
        }

        private MediaList GetMediaList(MediaType mediaType)
        {
            switch (mediaType)
            {
                case MediaType.Picture: return medialistPicture;
                case MediaType.Sound: return medialistSound;
                case MediaType.Video: return medialistVideo;
                case MediaType.Flash: return medialistFlash;
                case MediaType.Document: return medialistDocument;
                case MediaType.File: return medialistFile;
            }

            return medialistFile;
        }

        /// <summary>
        /// Picks the largest unit the size reaches and formats it with two decimals in the current
        /// culture. For example, 1536 is above 1023, so 1536/1024f gives "1.50 KB". 5,000,000 is
        /// above 1048575, giving "4.77 MB". 500 stays "500 Byte" with no decimals. The division
        /// uses float, so very large sizes carry float rounding.
        /// </summary>
        private string CalculateFileSize(long size)
        {
            string result = "";

            if (size > 1073741823)
                result = string.Format("{0:F2}", size / 1073741824f) + " GB";
            else if (size > 1048575)
                result = string.Format("{0:F2}", size / 1048576f) + " MB";
            else if (size > 1023)
                result = string.Format("{0:F2}", size / 1024f) + " KB";
            else result = size.ToString() + " Byte";

            return result;
        }
        #endregion

        #region UI List
        private void tabcontrolMedia_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a bubbling routed event, so a selection change in any Selector
            // nested inside the tabs also reaches this handler. The loaded flag makes such repeat
            // calls skip reloading.
            LoadMedia(); //Lazy loading
        }

        private void buttonRefresh_Click(object sender, RoutedEventArgs e)
        {
            LoadMedia(true);
        }
        #endregion

        #region Medialist Events
        private void medialistPicture_LoadMediaCompleted()
        {
            // Once the list finishes loading, selects the entry at index 0 so the tab starts with
            // its first media item selected.
            medialistPicture.SelectMedia(0);
        }

        private void medialistPicture_MediaSelected(MediaEntity media)
        {
            // Shows the selected entry's size, formatted by CalculateFileSize. Each of the six
            // MediaSelected handlers does the same for its own label.
            labelPictureSize.Content = CalculateFileSize(media.Size);
        }

        private void medialistSound_LoadMediaCompleted()
        {
            medialistSound.SelectMedia(0);
        }

        private void medialistSound_MediaSelected(MediaEntity media)
        {
            labelSoundSize.Content = CalculateFileSize(media.Size);
        }

        private void medialistVideo_LoadMediaCompleted()
        {
            medialistVideo.SelectMedia(0);
        }

        private void medialistVideo_MediaSelected(MediaEntity media)
        {
            labelVideoSize.Content = CalculateFileSize(media.Size);
        }

        private void medialistFlash_LoadMediaCompleted()
        {
            medialistFlash.SelectMedia(0);
        }

        private void medialistFlash_MediaSelected(MediaEntity media)
        {
            labelFlashSize.Content = CalculateFileSize(media.Size);
        }

        private void medialistDocument_LoadMediaCompleted()
        {
            medialistDocument.SelectMedia(0);
        }

        private void medialistDocument_MediaSelected(MediaEntity media)
        {
            labelDocumentSize.Content = CalculateFileSize(media.Size);
        }

        private void medialistFile_LoadMediaCompleted()
        {
            medialistFile.SelectMedia(0);
        }

        private void medialistFile_MediaSelected(MediaEntity media)
        {
            labelFileSize.Content = CalculateFileSize(media.Size);
        }
        #endregion

        #region Media Add
        private void buttonAdd_Click(object sender, RoutedEventArgs e)
        {
            MediaType mediaType = GetSelectedMediaType();

            OpenFileDialog ofdMedia = GetOpenFileDialog(mediaType);
            // ShowDialog returns bool?, and comparing with true treats both Cancel and null as "no
            // file chosen", so nothing is sent.
            if (ofdMedia.ShowDialog(this) == true)
            {
                // The wait display stays up until MediaAddResult closes it, or until the user
                // cancels through CommunicationCanceled.
                App.ShowWait(this, CommunicationCanceled);

                // Sends the full local path and the name without its directory. MediaAddResult is
                // invoked with the request's success flag.
                App.Communication.PerformAsyncRequest(
                    RequestProvider.MediaAdd(mediaType, ofdMedia.FileName, ofdMedia.SafeFileName), MediaAddResult);
            }
        }

        private void MediaAddResult(bool status)
        {
            App.CloseWait(this);

            if (status == false)
            {
                App.DisplayError(this);
            }
            else
            {
                // The media type comes from the tab selected now, not from when the request was
                // sent. The matching dialog still holds the file that was chosen.
                MediaType mediaType = GetSelectedMediaType();
                OpenFileDialog ofdMedia = GetOpenFileDialog(mediaType);

                MediaEntity media = new MediaEntity();
                // The new entry's size is read from the local file after the upload. The list
                // shows this value without reloading from the server.
                FileInfo fi = new FileInfo(ofdMedia.FileName);
                media.Size = fi.Length;
                media.Filename = ofdMedia.SafeFileName;

                MediaList medialist = GetMediaList(mediaType);
                medialist.AddMedia(media);

                MessageBox.Show("Media file added successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        #endregion

        #region Media Delete
        private void buttonDelete_Click(object sender, RoutedEventArgs e)
        {
            MediaType mediaType = GetSelectedMediaType();
            MediaList medialist = GetMediaList(mediaType);
            // Delete needs a selected entry. Without one, the user is warned and no request is
            // sent.
            if (medialist.GetSelectedMedia() == null)
            {
                MessageBox.Show("Please select a media file to delete.", "Select a file"
                    , MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            string filename = medialist.GetSelectedMedia().Filename;

            // The confirmation names the file on its own line. Only a Yes answer sends the delete
            // request.
            if (MessageBox.Show("Are you sure you want to permanently delete this file?" + Environment.NewLine + filename
                , "Delete File", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
            {
                App.ShowWait(this, CommunicationCanceled);

                App.Communication.PerformAsyncRequest(
                    RequestProvider.MediaDelete(mediaType, filename)
                    , MediaDeleteResult);
            }
        }

        private void MediaDeleteResult(bool status)
        {
            App.CloseWait(this);

            if (status == false)
            {
                App.DisplayError(this);
            }
            else
            {
                MediaType mediaType = GetSelectedMediaType();
                MediaList medialist = GetMediaList(mediaType);

                //Clear properties
                switch (mediaType)
                {
                    // Clears the size label for the current type, since the entry it described is
                    // about to be removed.
                    case MediaType.Picture: labelPictureSize.Content = string.Empty; break;
                    case MediaType.Sound: labelSoundSize.Content = string.Empty; break;
                    case MediaType.Video: labelVideoSize.Content = string.Empty; break;
                    case MediaType.Flash: labelFlashSize.Content = string.Empty; break;
                    case MediaType.Document: labelDocumentSize.Content = string.Empty; break;
                    case MediaType.File: labelFileSize.Content = string.Empty; break;
                }

                //Delete from list
                MediaEntity media = medialist.GetSelectedMedia();
                // Removes whatever entry is selected in the list when the response arrives. The
                // filename sent to the server was captured earlier, in buttonDelete_Click.
                medialist.RemoveMedia(media);

                MessageBox.Show("Media file deleted successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }
        #endregion

        #region Media View

        private void buttonPictureView_Click(object sender, RoutedEventArgs e)
        {
            MediaView(MediaType.Picture);
        }

        private void buttonSoundPlay_Click(object sender, RoutedEventArgs e)
        {
            MediaView(MediaType.Sound);
        }

        private void buttonVideoPlay_Click(object sender, RoutedEventArgs e)
        {
            MediaView(MediaType.Video);
        }

        private void buttonFlashPlay_Click(object sender, RoutedEventArgs e)
        {
            MediaView(MediaType.Flash);
        }

        private void buttonDocumentOpen_Click(object sender, RoutedEventArgs e)
        {
            MediaView(MediaType.Document);
        }

        private void buttonFileOpen_Click(object sender, RoutedEventArgs e)
        {
            MediaView(MediaType.File);
        }

        /// <summary>
        /// Unlike add and delete, the media type comes from the clicked button rather than from the
        /// selected tab. Each tab's view or play button passes its own type.
        /// </summary>
        private void MediaView(MediaType mediaType)
        {
            MediaList medialist = GetMediaList(mediaType);
            if (medialist.GetSelectedMedia() == null)
            {
                MessageBox.Show("Please select a media file to view.", "Select a file"
                    , MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            string filename = medialist.GetSelectedMedia().Filename;

            App.ShowWait(this, CommunicationCanceled);

            App.Communication.PerformAsyncRequest(
                RequestProvider.MediaView(mediaType, filename)
                , MediaViewResult);
        }

        /// <summary>
        /// On success, RunFile reads the response data through App.ResultProvider. This relies on
        /// that provider holding the result of this view request.
        /// </summary>
        private void MediaViewResult(bool status)
        {
            App.CloseWait(this);

            if (status == false)
            {
                App.DisplayError(this);
            }
            else
            {
                RunFile();
            }
        }


        /// <summary>
        /// Writes the file to the temporary folder and opens it using the system default program.
        /// </summary>
        private void RunFile()
        {
             #region Write the file

            // Path.GetFileName keeps only the last segment of the returned "Name", so the file is
            // written directly in the temp folder. A file of the same name already there is
            // overwritten.
            string tempFile = Path.Combine(Path.GetTempPath(), Path.GetFileName(App.ResultProvider.GetElement("Name").Value));
            try
            {
                // The "Content" element carries the file bytes as base64. A malformed string makes
                // FromBase64String throw, and that exception lands in the same catch as a disk
                // write failure.
                File.WriteAllBytes(
                    tempFile,
                    Convert.FromBase64String(
                        App.ResultProvider.GetElement("Content").Value));
            }
            catch
            {
                // The method returns here, so no program is launched when the file could not be
                // written.
                MessageBox.Show("Can't write file to disk.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            #endregion

            #region Run the file

            try
            {
                // Opens the temp file by path. Any exception from starting a program, such as no
                // handler for the file type, is caught and shown as a message box.
                System.Diagnostics.Process.Start(tempFile);
            }
            catch
            {
                MessageBox.Show("Can't open and run file.", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
            }

            #endregion
        }
        #endregion
    }
}
