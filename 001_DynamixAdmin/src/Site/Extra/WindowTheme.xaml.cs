/*
 * Lets the user browse and edit a site's theme: the skin, its stylesheets and its scripts on one
 * tab, and its templates on another. When the window loads it requests the element list and fills
 * three resource collections from the reply. Picking a tree or list entry clears the matching
 * pane, requests that entry's content and shows it in one of two editors, each with its own
 * document and options. Save sends the current editor text for the current selection back,
 * choosing the element or template path by the selected tab. Every request runs behind a wait box
 * whose cancel handler either closes the window (initial load) or only returns to it (view and
 * save).
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DynamixAdmin.Library.Collections;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Kernel;
using ICSharpCode.AvalonEdit.Highlighting;

namespace DynamixAdmin.Site.Extra
{
    /// <summary>
    /// Interaction logic for WindowTheme.xaml
    /// </summary>
    public partial class WindowTheme : Window
    {
        /// <summary>
        /// Taken from the window's resources. ThemeResult fills them, and DetermineSelectedElement
        /// uses membership in them to tell a stylesheet from a script.
        /// </summary>
        private ThemeElementCollection stylesheetCollection;
        private ThemeElementCollection scriptCollection;
        private ThemeTemplateCollection templateCollection;
        /// <summary>
        /// Per-tab save flags. Each is true only after a view of the current selection has
        /// succeeded; SaveButtonState copies the flag of the active tab to the Save button.
        /// </summary>
        private bool canSaveElements;
        private bool canSaveTemplates;
        /// <summary>
        /// Each editor gets its own document and options, so the element pane and the template pane
        /// never share text.
        /// </summary>
        private ICSharpCode.AvalonEdit.Document.TextDocument textDocumentElement;  
        private ICSharpCode.AvalonEdit.TextEditorOptions editorOptionsElement;
        private ICSharpCode.AvalonEdit.Document.TextDocument textDocumentTemplate;
        private ICSharpCode.AvalonEdit.TextEditorOptions editorOptionsTemplate;
        /// <summary>
        /// Kinds of selectable element. Both the view path and the save path map them to the
        /// request strings SKIN, STYLESHEET and SCRIPT.
        /// </summary>
        private enum ThemeElementTypes
        {
            Skin,
            Stylesheet,
            Script
        }

        public WindowTheme()
        {
            InitializeComponent();
            // These lookups must come after InitializeComponent, which loads the XAML resources
            // they read.
            stylesheetCollection = (ThemeElementCollection)this.Resources["StylesheetCollection"];
            scriptCollection = (ThemeElementCollection)this.Resources["ScriptCollection"];
            templateCollection = (ThemeTemplateCollection)this.Resources["TemplateCollection"];

            textDocumentElement = new ICSharpCode.AvalonEdit.Document.TextDocument();
            editorOptionsElement = new ICSharpCode.AvalonEdit.TextEditorOptions();
            textboxElementEditor.Document = textDocumentElement;
            textboxElementEditor.Options = editorOptionsElement;
            // Both editors get the same settings: cut or copy with no selection takes the whole
            // line, hyperlinks are not rendered, and text drag-and-drop is on.
            editorOptionsElement.CutCopyWholeLine = true;
            editorOptionsElement.EnableEmailHyperlinks = false;
            editorOptionsElement.EnableHyperlinks = false;
            editorOptionsElement.EnableTextDragDrop = true;

            textDocumentTemplate = new ICSharpCode.AvalonEdit.Document.TextDocument();
            editorOptionsTemplate = new ICSharpCode.AvalonEdit.TextEditorOptions();
            textboxTemplateEditor.Document = textDocumentTemplate;
            textboxTemplateEditor.Options = editorOptionsTemplate;
            editorOptionsTemplate.CutCopyWholeLine = true;
            editorOptionsTemplate.EnableEmailHyperlinks = false;
            editorOptionsTemplate.EnableHyperlinks = false;
            editorOptionsTemplate.EnableTextDragDrop = true;
        }

        private void Help_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("Theme");
        }

        #region Loading... Stuff

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The list request is asynchronous, so the lines after it run before ThemeResult.
            // Clearing both panes here keeps the Save button disabled until a view succeeds.
            App.ShowWait(this, CommunicationCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.ThemeElements(), ThemeResult);
            treeviewElements.Focus();
            EmptyElementTextBoxs();
            EmptyTemplateTextBoxs();
        }

        /// <summary>
        /// Cancel handler passed with the initial load. Without the list there is nothing to edit,
        /// so the window closes.
        /// </summary>
        private void CommunicationCanceled()
        {
            App.CloseWait(this);
            this.Close();
        }

        /// <summary>
        /// Completion for the list request. A failure shows the error and closes the window. On
        /// success the reply's stylesheets, scripts and template names are appended to the bound
        /// collections; items already there are not removed.
        /// </summary>
        private void ThemeResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
                this.Close();
            }
            else
            {
                foreach (ThemeElementEntity entity in App.EntityProvider.ProvideThemeStylesheets())
                    stylesheetCollection.Add(entity);

                foreach (ThemeElementEntity entity in App.EntityProvider.ProvideThemeScripts())
                    scriptCollection.Add(entity);

                foreach (String name in App.EntityProvider.ProvideThemeTemplate())
                    templateCollection.Add(name);
            }
        }

        /// <summary>
        /// Puts the element pane into its no-selection state: placeholder text, no highlighting,
        /// empty fields and saving off. It then refreshes the Save button.
        /// </summary>
        private void EmptyElementTextBoxs()
        {
            textboxElementEditor.SyntaxHighlighting = null;
            textDocumentElement.Text = "* Please select an item from list *";
            textboxElementName.Text = String.Empty;
            textboxElementType.Text = String.Empty;
            textboxElementCondition.Text = String.Empty;
            canSaveElements = false;
            SaveButtonState();
        }

        /// <summary>
        /// Does the same reset for the template pane. Only canSaveTemplates changes, so the element
        /// tab keeps its save state.
        /// </summary>
        private void EmptyTemplateTextBoxs()
        {
            textboxTemplateEditor.SyntaxHighlighting = null;
            textDocumentTemplate.Text = "* Please select an item from list *";
            textboxTemplateName.Text = String.Empty;
            canSaveTemplates = false;
            SaveButtonState();
        }

        #endregion

        /// <summary>
        /// Shows the save flag of the active tab: index 0 is the element tab and 1 the template
        /// tab. Any other index leaves the button as it was.
        /// </summary>
        private void SaveButtonState()
        {
            switch (tabcontrolTheme.SelectedIndex)
            {
                case 0:
                    buttonSave.IsEnabled = canSaveElements;
                    break;
                case 1:
                    buttonSave.IsEnabled = canSaveTemplates;
                    break;
            }
        }

        #region Show... Stuff

        /// <summary>
        /// Maps the tree selection to an element kind. Among TreeViewItem selections only
        /// tvitemSkin counts; any other one, or no selection, gives null. An entity is checked
        /// against the stylesheet collection before the script collection, so an entity in both
        /// counts as a stylesheet.
        /// </summary>
        private ThemeElementTypes? DetermineSelectedElement()
        {
            if (treeviewElements.SelectedItem is TreeViewItem)
            {
                if (treeviewElements.SelectedItem == tvitemSkin)
                    return ThemeElementTypes.Skin;
            }
            else
            {
                if (treeviewElements.SelectedItem is ThemeElementEntity)
                {
                    ThemeElementEntity entity = treeviewElements.SelectedItem as ThemeElementEntity;
                    if (stylesheetCollection.Contains(entity))
                        return ThemeElementTypes.Stylesheet;
                    if (scriptCollection.Contains(entity))
                        return ThemeElementTypes.Script;
                }
            }
            return null;
        }

        private void treeviewElements_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<Object> e)
        {
            // The skin is addressed by kind alone, so its name stays empty. Stylesheets and
            // scripts send their file name.
            ThemeElementTypes? type = DetermineSelectedElement();
            string name = String.Empty;
            if (!type.HasValue)
            {
                EmptyElementTextBoxs();
                return;
            }

            if (type.Value == ThemeElementTypes.Script || type.Value == ThemeElementTypes.Stylesheet)
            {
                name = (treeviewElements.SelectedItem as ThemeElementEntity).Filename;
            }

            String elementType = String.Empty;
            switch (type.Value)
            {
                case ThemeElementTypes.Skin:
                    elementType = "SKIN";
                    break;
                case ThemeElementTypes.Stylesheet:
                    elementType = "STYLESHEET";
                    break;
                case ThemeElementTypes.Script:
                    elementType = "SCRIPT";
                    break;
            }

            // The pane is cleared first, so a cancelled view leaves no earlier element's text to
            // save under this name. Cancelling only closes the wait box and keeps the window open.
            // Cancelling the initial load closes the window instead.
            EmptyElementTextBoxs();
            App.ShowWait(this, CommunicationEditingCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.ThemeElementView(elementType, name), ThemeViewResult);
        }

        /// <summary>
        /// Cancel handler for the view and save requests. The wait box closes and focus returns to
        /// this window, which stays open.
        /// </summary>
        private void CommunicationEditingCanceled()
        {
            App.CloseWait(this);
            this.Activate();
        }

        /// <summary>
        /// Completion for an element view. On failure the pane goes back to its empty state, so
        /// nothing stale can be saved.
        /// </summary>
        private void ThemeViewResult(bool status)
        {
            App.CloseWait(this);

            if (!status)
            {
                EmptyElementTextBoxs();
                App.DisplayError(this);
            }
            else
            {
                // Saving is turned on before the fields are filled. The content comes from the
                // reply's Content element, while the labels follow the tree selection as it is
                // when the reply arrives.
                canSaveElements = true;
                SaveButtonState();
                textDocumentElement.Text = App.ResultProvider.GetElement("Content").Value;
                if (treeviewElements.SelectedItem is TreeViewItem)
                {
                    if (treeviewElements.SelectedItem == tvitemSkin)
                    {
                        // The skin has no entity, so its name, type label and condition are fixed
                        // values, and it uses HTML highlighting.
                        textboxElementName.Text = "theme.html";
                        textboxElementType.Text = "Theme Skin";
                        textboxElementCondition.Text = "-";
                        textboxElementEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("HTML");
                    }
                }
                else if (treeviewElements.SelectedItem is ThemeElementEntity)
                {
                    // Stylesheets get CSS highlighting and scripts get JavaScript highlighting.
                    // The condition and file name come from the selected entity itself.
                    switch (DetermineSelectedElement().Value)
                    {
                        case ThemeElementTypes.Stylesheet:
                            textboxElementType.Text = "Cascading Style Sheet";
                            textboxElementEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("CSS");
                            break;
                        case ThemeElementTypes.Script:
                            textboxElementType.Text = "JavaScript";
                            textboxElementEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("JavaScript");
                            break;
                    }
                    var entity = treeviewElements.SelectedItem as ThemeElementEntity;
                    textboxElementCondition.Text = entity.Condition;
                    textboxElementName.Text = entity.Filename;
                }
            }
        }

        /// <summary>
        /// A cleared selection only empties the pane. Otherwise the item's ToString is used as the
        /// template name; for the strings added in ThemeResult, that is the name itself.
        /// </summary>
        private void listboxTemplates_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (listboxTemplates.SelectedItem == null)
            {
                EmptyTemplateTextBoxs();
                return;
            }
            String name = listboxTemplates.SelectedItem.ToString();

            // The pane is emptied before the request, so saving stays off until TemplateViewResult
            // succeeds.
            EmptyTemplateTextBoxs();
            App.ShowWait(this, CommunicationEditingCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.ThemeTemplateView(name), TemplateViewResult);
        }

        /// <summary>
        /// Completion for a template view. Failure resets the pane. Success turns saving on, loads
        /// Content into the editor, and shows the Name from the reply with HTML highlighting.
        /// </summary>
        private void TemplateViewResult(bool status)
        {
            App.CloseWait(this);

            if (!status)
            {
                EmptyTemplateTextBoxs();
                App.DisplayError(this);
            }
            else
            {
                canSaveTemplates = true;
                SaveButtonState();
                textDocumentTemplate.Text = App.ResultProvider.GetElement("Content").Value;
                textboxTemplateName.Text = App.ResultProvider.GetElement("Name").Value;
                textboxTemplateEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("HTML");
            }
        }

        #endregion

        /// <summary>
        /// Each tab has its own save flag, so switching tabs must refresh the button.
        /// </summary>
        private void tabcontrolTheme_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            SaveButtonState();
        }

        private void buttonOutline_Click(object sender, RoutedEventArgs e)
        {
            // Opens the site's theme page, addressed with the query option=theme, by starting the
            // URL through the shell.
            System.Diagnostics.Process.Start(Core.CreateSiteUrl(App.SiteManagement.ActiveSite.Url, App.SiteManagement.ActiveSite.Platform, "option=theme").AbsoluteUri);
        }

        /// <summary>
        /// The active tab decides what gets saved; indexes other than 0 and 1 do nothing.
        /// </summary>
        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            switch (tabcontrolTheme.SelectedIndex)
            {
                case 0:
                    SaveThemeElement();
                    break;
                case 1:
                    SaveThemeTemplate();
                    break;
            }
        }

        #region Save... Stuff

        /// <summary>
        /// Works out the kind and name from the current tree selection the same way the view path
        /// does, then sends the element editor's whole text. If no selection is recognised, the
        /// pane is reset and nothing is sent.
        /// </summary>
        private void SaveThemeElement()
        {
            ThemeElementTypes? type = DetermineSelectedElement();
            string name = String.Empty;
            if (!type.HasValue)
            {
                EmptyElementTextBoxs();
                return;
            }

            if (type.Value == ThemeElementTypes.Script || type.Value == ThemeElementTypes.Stylesheet)
            {
                name = (treeviewElements.SelectedItem as ThemeElementEntity).Filename;
            }

            String elementType = String.Empty;
            switch (type.Value)
            {
                case ThemeElementTypes.Skin:
                    elementType = "SKIN";
                    break;
                case ThemeElementTypes.Stylesheet:
                    elementType = "STYLESHEET";
                    break;
                case ThemeElementTypes.Script:
                    elementType = "SCRIPT";
                    break;
            }
            App.ShowWait(this, CommunicationEditingCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.ThemeElementEdit(elementType, name, textDocumentElement.Text), ThemeEditResult);
        }

        /// <summary>
        /// On failure the editor keeps its text, so the user can press Save again after the error.
        /// </summary>
        private void ThemeEditResult(bool status)
        {
            App.CloseWait(this);

            if (!status)
            {
                App.DisplayError(this);
                return;
            }
            MessageBox.Show("Theme element saved successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        /// <summary>
        /// The template name comes from the list selection, not from the name box filled by the
        /// reply.
        /// </summary>
        private void SaveThemeTemplate()
        {
            if (listboxTemplates.SelectedItem == null)
            {
                EmptyTemplateTextBoxs();
                return;
            }
            String name = listboxTemplates.SelectedItem.ToString();
            App.ShowWait(this, CommunicationEditingCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.ThemeTemplateEdit(name, textDocumentTemplate.Text), TemplateEditResult);
        }

        /// <summary>
        /// Follows the same completion pattern as ThemeEditResult, for templates.
        /// </summary>
        private void TemplateEditResult(bool status)
        {
            App.CloseWait(this);

            if (!status)
            {
                App.DisplayError(this);
                return;
            }
            MessageBox.Show("Theme template saved successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        #endregion
    }
}
