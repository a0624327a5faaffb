/*
 * Shows a modal WPF prompt that asks for one line of text and returns it. The static ShowInput
 * overloads create the window with an owner, a message, a title and an initial value. The OK
 * handler checks for blank input against the allowEmpty flag, and Cancel sets a false result. Any
 * result other than true gives an empty string.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace ZalsaRix.Windows
{
    /// <summary>
    /// Interaction logic for WindowInputBox.xaml
    /// </summary>
    public partial class WindowInputBox
    {
        /// <summary>
        /// When false, the OK button will not accept input that is empty or only whitespace.
        /// </summary>
        private bool allowEmpty;

        protected WindowInputBox()
        {
            this.InitializeComponent();
        }
        public WindowInputBox(string message, string title, string value, bool allowempty)
            : this()
        {
            labelMessage.Content = message;
            this.Title = title;
            textboxInput.Text = value;
            this.allowEmpty = allowempty;
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Focusing and selecting the text lets typing replace the prefilled value at once.
            textboxInput.Focus();
            textboxInput.SelectAll();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            // Text made only of whitespace counts as empty here.
            if (string.IsNullOrWhiteSpace(textboxInput.Text))
            {
                if (this.allowEmpty) { this.DialogResult = true; this.Close(); }
                else
                {
                    // The window is not closed here: the user is warned and focus goes back to the
                    // textbox so they can enter a value.
                    this.DialogResult = null;
                    MessageBox.Show("Please enter a value", "Value is empty", MessageBoxButton.OK, MessageBoxImage.Warning);
                    textboxInput.Focus();
                }
            }
            else { this.DialogResult = true; this.Close(); }
        }

        private void buttonCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
            this.Close();
        }

        public string Value
        {
            get { return textboxInput.Text; }
        }

        /// <summary>
        /// The shorter overloads pass an empty title and an empty initial value, and they allow
        /// empty input.
        /// </summary>
        public static string ShowInput(Window windowOwner, string message)
        {
            return ShowInput(windowOwner, message, "", "", true);
        }
        public static string ShowInput(Window windowOwner, string message, string title)
        {
            return ShowInput(windowOwner, message, title, "", true);
        }
        public static string ShowInput(Window windowOwner, string message, string title, string value, bool allowempty)
        {
            WindowInputBox dialog = new WindowInputBox(message, title, value, allowempty);
            dialog.Owner = windowOwner;
            // An empty string comes back both on cancel and when empty input is accepted with OK.
            if (dialog.ShowDialog() == true) { return dialog.Value; }
            else return "";
        }
    }
}
