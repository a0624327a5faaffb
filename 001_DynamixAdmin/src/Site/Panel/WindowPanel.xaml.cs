/*
 * Collects a site panel's settings (group, title, target page, text, display flags, style class)
 * in a WPF dialog and sends them to the server as an add or edit request. The mode passed to the
 * constructor sets the captions and decides which request is sent. On load, the page list is
 * filled and then a page is selected: page 1 in Add mode, PanelPageID in Edit mode. Each page
 * selection updates PanelPageID. Save checks the title, text and page in that order, builds a
 * PanelEntity, shows a wait indicator and sends an asynchronous request whose callback closes the
 * dialog on success.
 */
using System.Collections.Generic;
using System;
using System.Windows;
using System.Windows.Input;
using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Windows;
using System.Windows.Controls;
namespace DynamixAdmin.Site.Panel
{
    public partial class WindowPanel : Window
    {
        // Properties ---------------------------------------------------------
        public enum PanelModes
        {
            Add,
            Edit
        }
        public PanelModes panelMode = PanelModes.Add;


        public List<PageItemEntity> ListPages
        {
            private get; set;
        }
        public uint PanelID
        {
            get; set;
        }
        public byte PanelGroup
        {
            get
            {
                byte result;
                // Reads the group number from the selected item's text, falling back to 1 when
                // that text is not a number from 0 to 255.
                if (!(byte.TryParse((comboboxGroup.SelectedItem as ComboBoxItem).Content.ToString(), out result)))
                { result = 1; }

                return result;
            }

            set
            {
                // Maps group numbers 1 to 5 onto combobox positions 0 to 4, so group 3 selects
                // index 2. Any other value, such as 0 or 7, selects the first entry.
                switch (value)
                {
                    case 1:
                        comboboxGroup.SelectedIndex = 0;
                        break;
                    case 2:
                        comboboxGroup.SelectedIndex = 1;
                        break;
                    case 3:
                        comboboxGroup.SelectedIndex = 2;
                        break;
                    case 4:
                        comboboxGroup.SelectedIndex = 3;
                        break;
                    case 5:
                        comboboxGroup.SelectedIndex = 4;
                        break;
                    default:
                        comboboxGroup.SelectedIndex = 0;
                        break;
                }
            }
        }
        public string PanelTitle
        {
            get { return textboxTitle.Text; }
            set { textboxTitle.Text = value; }
        }
        public uint PanelPageID
        {
            get; set;
        }
        public string PanelText
        {
            get; set;
        }
        public bool PanelShowOnSubpages
        {
            get { return (bool)checkboxShowSubpages.IsChecked; }
            set { checkboxShowSubpages.IsChecked = value; }
        }
        public bool PanelShowGlobal
        {
            get { return (bool)checkboxShowGlobal.IsChecked; }
            set { checkboxShowGlobal.IsChecked = value; }
        }
        public string PanelStyleClass
        {
            get { return textboxStyleClass.Text; }
            set { textboxStyleClass.Text = value; }
        }

        // Constructor --------------------------------------------------------
        public WindowPanel(PanelModes mode = PanelModes.Add)
        {
            InitializeComponent();
            this.panelMode = mode;
            if (panelMode == PanelModes.Add)
            {
                this.Title = "Add Panel";
                this.labelTitle.Content = "New Panel";
                this.labelPrompt.Content = "Create and add new panel to the site.";
            }
            else
            {
                this.Title = "Edit Panel";
                this.labelTitle.Content = "Edit Panel";
                this.labelPrompt.Content = "Edit panel and save to the site.";
            }

            // These defaults overwrite anything set earlier, so a caller must assign PanelID,
            // PanelPageID and ListPages after constructing the window and before showing it.
            PanelID = 0;
            PanelPageID = 1;
            ListPages = null;
        }

        // Interface ----------------------------------------------------------
        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("Panel");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // A caller-supplied page list is reused when present; otherwise the control's
            // parameterless LoadPages is used.
            pagelistPages.Owner = this;
            if (this.ListPages != null)
            { pagelistPages.LoadPages(this.ListPages); }
            else
            { pagelistPages.LoadPages(); }
        }

        /// <summary>
        /// Runs once the page list reports it has finished loading, so the selection is applied
        /// only when the pages exist. Edit mode relies on PanelPageID already holding the panel's
        /// page.
        /// </summary>
        private void pagelistPages_LoadPageCompleted()
        {
            if (panelMode == PanelModes.Add)
            {
                pagelistPages.SelectPage(1);
            }
            else
            {
                pagelistPages.SelectPage(PanelPageID);
            }
        }

        private void pagelistPages_PageSelected(PageItemEntity page)
        {
            // Save reads PanelPageID rather than the control, so this handler keeps the two in
            // step.
            PanelPageID = page.ID;
        }

        private void buttonText_Click(object sender, RoutedEventArgs e)
        {
            var windowContent = new WindowContent();
            windowContent.Owner = this;
            // Limits the edited content to 65500 characters.
            windowContent.SetMaxLength(65500);
            windowContent.TextContent = PanelText;
            // Cancelling the content window leaves the previous PanelText unchanged.
            if (windowContent.ShowDialog() == true)
            { PanelText = windowContent.TextContent; }
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(PanelTitle))
            {
                MessageBox.Show("Please enter the panel title", "Empty panel title", MessageBoxButton.OK, MessageBoxImage.Warning);
                textboxTitle.Focus();
                return;
            }
            // Even after the user agrees to strip the invalid characters, Save stops here. The
            // user has to review the cleaned title and press Save again.
            if (!App.RegexProvider.IsMatch(PanelTitle, RegexProvider.RegexRule.AZaz09Space))
            {
                if (MessageBox.Show("Panel title has invalid characters.\r\nDo you want to remove invalid characters?", "Invalid panel title", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes)
                { PanelTitle = App.RegexProvider.Replace(PanelTitle, RegexProvider.RegexRule.AZaz09Space, ""); }

                textboxTitle.Focus();
                textboxTitle.SelectAll();
                return;
            }

            if (string.IsNullOrWhiteSpace(PanelText))
            {
                MessageBox.Show("Please enter the panel text and content.", "Empty panel text", MessageBoxButton.OK, MessageBoxImage.Warning);
                buttonText.Focus();
                return;
            }
            // Both checks must pass: a page is selected in the control, and PanelPageID is not 0.
            if (pagelistPages.GetSelectedPage() == null || PanelPageID == 0)
            {
                MessageBox.Show("Please select a page.", "Unselected page", MessageBoxButton.OK, MessageBoxImage.Warning);
                pagelistPages.Focus();
                return;
            }



            PanelEntity panel = new PanelEntity();
            panel.ID = PanelID;
            panel.PageID = PanelPageID;
            panel.PanelGroup = PanelGroup;
            panel.Title = PanelTitle;
            panel.TextContent = PanelText;
            panel.ShowOnSubpages = PanelShowOnSubpages;
            panel.ShowGlobal = PanelShowGlobal;
            panel.StyleClass = PanelStyleClass;

            // PanelCanceled is passed as the wait indicator's cancel action. It only closes the
            // indicator, so the window stays open.
            App.ShowWait(this, PanelCanceled);

            if (panelMode == PanelModes.Add)
            {
                App.Communication.PerformAsyncRequest(RequestProvider.PanelAdd(panel), PanelResult);
            }
            else
            {
                App.Communication.PerformAsyncRequest(RequestProvider.PanelEdit(panel), PanelResult);
            }
        }
        /// <summary>
        /// Called when the asynchronous add or edit request finishes. Closing the wait indicator
        /// first keeps the following message boxes from sitting behind it.
        /// </summary>
        private void PanelResult(bool status)
        {
            App.CloseWait(this);

            // On failure the window stays open with its values intact, so the user can correct
            // them and save again.
            if (!status)
            {
                App.DisplayError(this);
                return;
            }

            if (panelMode == PanelModes.Add)
            { MessageBox.Show("New panel added successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Information); }
            else
            { MessageBox.Show("Edited panel saved successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Information); }

            // Setting DialogResult to true makes ShowDialog return true to the caller, which
            // signals that the panel was saved.
            this.DialogResult = true;
            this.Close();
        }
        private void PanelCanceled()
        {
            App.CloseWait(this);
        }


    }
}
