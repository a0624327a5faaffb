/*
 * Edits the settings of panel modules one at a time. On load, a module-list request runs behind a
 * wait overlay; its callback fills a list view from App.EntityProvider and selects the first
 * entry. Selecting an entry copies its fields and settings into the form. Saving builds a new
 * PanelModuleEntity from the form alone and sends it as an edit request, and a successful save
 * closes the window with DialogResult true.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

using DynamixAdmin.Kernel;
using DynamixAdmin.Kernel.Entity;
using DynamixAdmin.Controls;

namespace DynamixAdmin.Site.Module
{
    /// <summary>
    /// Interaction logic for WindowManage.xaml
    /// </summary>
    public partial class WindowManage : Window
    {
        public WindowManage()
        {
            this.InitializeComponent();
        }

        private void Help_Executed(object sender, System.Windows.Input.ExecutedRoutedEventArgs e)
        {
            App.DisplayHelp("ModuleManage");
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Cancelling the first load closes the window, since there is nothing to edit without
            // the list.
            App.ShowWait(this, CommunicationModuleCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.ModuleList(), ModuleResult);
        }

        private void CommunicationModuleCanceled()
        {
            App.CloseWait(this);
            this.Close();
        }

        /// <summary>
        /// Cancel handler for the save request. Only the overlay goes away, so the form keeps the
        /// user's input.
        /// </summary>
        private void CommunicationCanceled()
        {
            App.CloseWait(this);
        }

        private void ModuleResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
                this.Close();
            }
            else
            {
                // The provider's panels are copied into a List that becomes the ItemsSource.
                // Setting SelectedIndex to 0 raises SelectionChanged, which fills the form for the
                // first panel.
                List<PanelModuleEntity> panels = new List<PanelModuleEntity>();
                foreach (PanelModuleEntity panel in App.EntityProvider.ProvidePanelModules())
                {
                    panels.Add(panel);
                }
                listviewPanel.ItemsSource = panels;
                listviewPanel.SelectedIndex = 0;
            }
        }

        private void listviewPanel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            PanelModuleEntity selectedPanel = listviewPanel.SelectedItem as PanelModuleEntity;
            // Null arrives when the selection is cleared; the form then keeps the previous panel's
            // values.
            if (selectedPanel == null) return;

            labelPanelID.Content = selectedPanel.ID.ToString();
            labelPanelName.Content = selectedPanel.Name;
            checkboxPanelActived.IsChecked = selectedPanel.Actived;
            textboxPanelTitle.Text = selectedPanel.Title;
            // Panel values 1 to 5 map to combo indexes 0 to 4, and any other value shows index 0.
            // Save writes the index plus one back, so Panel 3 round-trips as 3, while Panel 7
            // would be saved as 1.
            switch (selectedPanel.Panel)
            {
                case 1: comboboxPanelGroup.SelectedIndex = 0; break;
                case 2: comboboxPanelGroup.SelectedIndex = 1; break;
                case 3: comboboxPanelGroup.SelectedIndex = 2; break;
                case 4: comboboxPanelGroup.SelectedIndex = 3; break;
                case 5: comboboxPanelGroup.SelectedIndex = 4; break;
                default: comboboxPanelGroup.SelectedIndex = 0; break;
            }
            textboxPanelStyleClass.Text = selectedPanel.StyleClass;
            checkboxPanelGlobal.IsChecked = selectedPanel.IsGlobal;
            checkboxPanelAlwaysShow.IsChecked = selectedPanel.AlwaysShow;

            // The settings area is rebuilt for each selection, with one SettingInputer per key and
            // value pair, so inputs left from the previous panel are discarded.
            stackpanelSettings.Children.Clear();
            foreach (KeyValuePair<string, string> s in selectedPanel.Settings)
            {
                SettingInputer setting = new SettingInputer();
                setting.SettingName = s.Key;
                setting.SettingValue = s.Value;
                setting.HorizontalAlignment = HorizontalAlignment.Stretch;
                stackpanelSettings.Children.Add(setting);
            }
        }

        private void buttonSave_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(textboxPanelTitle.Text))
            {
                MessageBox.Show("Please enter the panel module title", "Empty panel module title", MessageBoxButton.OK, MessageBoxImage.Warning);
                textboxPanelTitle.Focus();
                return;
            }
            // The title must match RegexRule.Password. The user can either strip the characters
            // that fail it or go back and edit; a title the removal would leave empty is kept.
            if (!App.RegexProvider.IsMatch(textboxPanelTitle.Text, RegexProvider.RegexRule.Password))
            {
                if (MessageBox.Show("Panel module title have invalid characters." + Environment.NewLine + "Do you want to remove invalid characters?", "Invalid panel module title", MessageBoxButton.YesNo, MessageBoxImage.Warning) == MessageBoxResult.Yes && App.RegexProvider.Replace(textboxPanelTitle.Text, RegexProvider.RegexRule.Password, "") != "")
                    textboxPanelTitle.Text = App.RegexProvider.Replace(textboxPanelTitle.Text, RegexProvider.RegexRule.Password, "");
                else
                {
                    textboxPanelTitle.Focus();
                    return;
                }
            }

            PanelModuleEntity panelModule = new PanelModuleEntity();
            // The ID is read back from the label written in SelectionChanged, so the panel saved
            // is the one last shown in the form.
            panelModule.ID = int.Parse(labelPanelID.Content.ToString());
            panelModule.Actived = checkboxPanelActived.IsChecked.Value;
            panelModule.Title = textboxPanelTitle.Text;
            panelModule.Panel = (byte)(comboboxPanelGroup.SelectedIndex + 1);
            panelModule.StyleClass = textboxPanelStyleClass.Text;
            panelModule.IsGlobal = checkboxPanelGlobal.IsChecked.Value;
            panelModule.AlwaysShow = checkboxPanelAlwaysShow.IsChecked.Value;
            // Settings are rebuilt from the inputs in display order. Dictionary.Add throws if two
            // inputs share a SettingName.
            panelModule.Settings = new Dictionary<string, string>();
            SettingInputer s;
            foreach (object setting in stackpanelSettings.Children)
            {
                s = setting as SettingInputer;
                panelModule.Settings.Add(s.SettingName, s.SettingValue);
            }

            App.ShowWait(this, CommunicationCanceled);
            App.Communication.PerformAsyncRequest(RequestProvider.ModulePanelEdit(panelModule), ModulePanelEditResult);
        }

        /// <summary>
        /// On failure the error is shown and the form stays open for another try.
        /// </summary>
        private void ModulePanelEditResult(bool status)
        {
            App.CloseWait(this);
            if (!status)
            {
                App.DisplayError(this);
            }
            else
            {
                MessageBox.Show("Panel module edited successful.", "Success", MessageBoxButton.OK, MessageBoxImage.Information);
                this.DialogResult = true;
                this.Close();
            }
        }
    }
}
