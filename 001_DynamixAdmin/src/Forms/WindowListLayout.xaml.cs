/*
 * Shows a modal dialog where the user types list items into a grid and picks ordered or unordered,
 * then turns the rows into an HTML list string. GetHtmlList sets the owner and shows the dialog.
 * It returns GetList's markup only when OK set DialogResult to true, and an empty string
 * otherwise.
 */
using System.Collections.Generic;
using System.Windows;

namespace DynamixAdmin.Forms
{
    /// <summary>
    /// Interaction logic for WindowListLayout.xaml
    /// </summary>
    public partial class WindowListLayout : Window
    {
        class HtmlList
        {
            public string ListItem { get; set; }
        }

        public static string GetHtmlList(Window owner)
        {
            var window = new WindowListLayout();

            window.Owner = owner;

            if ((bool)window.ShowDialog()) return window.GetList();

            else return string.Empty;               
        }

        public WindowListLayout()
        {
            InitializeComponent();
            // Binding an empty List<HtmlList> gives the grid a typed source, so the rows the user
            // adds become HtmlList objects.
            datagridItems.ItemsSource = new List<HtmlList>();
        }

        private void buttonOK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
            this.Close();
        }

        public string GetList()
        {
            string result = "";

            foreach (var i in datagridItems.Items)
            {
                // The grid's Items can include its new-row placeholder, which is not an HtmlList,
                // so only real rows are added.
                if((i as HtmlList)!=null)
                    result += "<li>" + (i as HtmlList).ListItem + "</li>";                    
            }

            // Rows "a" and "b" with the OL button checked give "<ol><li>a</li><li>b</li></ol>".
            // Unchecked or null gives "ul".
            return string.Format("<{0}>{1}</{0}>", radiobuttonOL.IsChecked == true ? "ol" : "ul", result);
        }
    }
}
