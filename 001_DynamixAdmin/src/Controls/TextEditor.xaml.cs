/*
 * A text editing control whose toggle buttons and combo boxes restyle the inner text box as a
 * preview, and whose TextWithFormat reads those same control states back to wrap the text in
 * formatted markup. The constructor fills the color list, selects the first size and resets
 * MaxLength and HasText. The handlers keep the four alignment buttons mutually exclusive and
 * return focus to the text box. HasText is updated on every text change. TextWithFormat builds a
 * style attribute and passes it, with the selected tag and the text, to the content provider.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Media;
using System.Reflection;

namespace DynamixAdmin.Controls
{
	public partial class TextEditor : UserControl
	{
		public static DependencyProperty MaxLengthProperty;
		public static DependencyProperty HasTextProperty;

		static TextEditor()
		{
			MaxLengthProperty = DependencyProperty.Register("MaxLength", typeof(int), typeof(TextEditor));
			HasTextProperty = DependencyProperty.Register("HasText", typeof(bool), typeof(TextEditor));
		}

		public TextEditor()
		{
			InitializeComponent();

			// Reflection lists every public static property of Brushes, each a named
			// SolidColorBrush, and adds one item per brush that shows its name on its own color;
			// that name later becomes the CSS color value.
			Type brushesType = typeof(Brushes);
			PropertyInfo[] brushProperties = brushesType.GetProperties();
			foreach (PropertyInfo brushProperty in brushProperties)
				comboboxColor.Items.Add(
					new ComboBoxItem()
					{
						Background = (SolidColorBrush)brushesType.InvokeMember(brushProperty.Name, BindingFlags.GetProperty, null, null, null),
						Content = brushProperty.Name,
						Foreground = Brushes.Black
					});

			// Selecting the first size raises comboboxSize_SelectionChanged, which sets the
			// initial preview font size.
			comboboxSize.SelectedIndex = 0;

			MaxLength = 0;
			HasText = false;
		}

		private void UserControl_Loaded(object sender, RoutedEventArgs e)
		{
			textboxText.Focus();
		}

		public int MaxLength { get { return (int)GetValue(MaxLengthProperty); } set { SetValue(MaxLengthProperty, value); } }

		public bool HasText
		{
			get { return (bool)GetValue(HasTextProperty); }
			private set { SetValue(HasTextProperty, value); }
		}

		public string Text { get { return textboxText.Text; } set { textboxText.Text = value; } }

		public string TextWithFormat
		{
			get
			{
				// Index 0 or no selection (-1) means plain output: the raw text with no markup.
				if (comboboxType.SelectedIndex < 1)
					return Text;

				string style = "";
				if (buttonBold.IsChecked == true)
					style += "font-weight: bold; ";
				if (buttonItalic.IsChecked == true)
					style += "font-style: italic; ";
				if (buttonUnderline.IsChecked == true)
					style += "text-decoration: underline; ";
				if (!string.IsNullOrWhiteSpace(comboboxFont.Text))
					style += "font-family: " + comboboxFont.Text + "; ";
				if (!string.IsNullOrWhiteSpace(comboboxSize.Text))
					style += "font-size: " + comboboxSize.Text + "px; ";
				if (buttonLeft.IsChecked == true)
					style += "text-align: left; ";
				else if (buttonRight.IsChecked == true)
					style += "text-align: right; ";
				else if (buttonCenter.IsChecked == true)
					style += "text-align: center; ";
				else if (buttonJustify.IsChecked == true)
					style += "text-align: justify; ";
				if (comboboxColor.SelectedItem != null)
					style += "color: " + (comboboxColor.SelectedItem as ComboBoxItem).Content.ToString().ToLower() + "; ";
				// Example: bold plus size 14 gives the attribute style="font-weight: bold;
				// font-size: 14px; "; when nothing is set, no attribute is added.
				if (!string.IsNullOrWhiteSpace(style))
					style = " style=\"" + style + "\"";

				// The "break" content item is inserted before each CRLF; the type's lowercased
				// tag, the style attribute and the text are then passed as arguments to the
				// "generic" item.
				return App.ContentProvider.GetContent("generic", (comboboxType.SelectedItem as ComboBoxItem).Tag.ToString().ToLower(), style, Text.Replace("\r\n", App.ContentProvider.GetContent("break") + "\r\n"));
			}
		}

		#region Inner events for TextEditor
		private void align_Checked(object sender, RoutedEventArgs e)
		{
			ToggleButton tb = sender as ToggleButton;
			// Returning when unchecked means that clearing a button never changes the alignment;
			// only checking a button does, and it unchecks the other three.
			if (tb.IsChecked == false)
				return;

			if (tb == buttonLeft)
			{
				if (buttonRight.IsChecked == true)
					buttonRight.IsChecked = false;
				if (buttonCenter.IsChecked == true)
					buttonCenter.IsChecked = false;
				if (buttonJustify.IsChecked == true)
					buttonJustify.IsChecked = false;

				textboxText.TextAlignment = TextAlignment.Left;
			}
			else if (tb == buttonRight)
			{
				if (buttonLeft.IsChecked == true)
					buttonLeft.IsChecked = false;
				if (buttonCenter.IsChecked == true)
					buttonCenter.IsChecked = false;
				if (buttonJustify.IsChecked == true)
					buttonJustify.IsChecked = false;

				textboxText.TextAlignment = TextAlignment.Right;
			}
			else if (tb == buttonCenter)
			{
				if (buttonLeft.IsChecked == true)
					buttonLeft.IsChecked = false;
				if (buttonRight.IsChecked == true)
					buttonRight.IsChecked = false;
				if (buttonJustify.IsChecked == true)
					buttonJustify.IsChecked = false;

				textboxText.TextAlignment = TextAlignment.Center;
			}
			else if (tb == buttonJustify)
			{
				if (buttonLeft.IsChecked == true)
					buttonLeft.IsChecked = false;
				if (buttonRight.IsChecked == true)
					buttonRight.IsChecked = false;
				if (buttonCenter.IsChecked == true)
					buttonCenter.IsChecked = false;

				textboxText.TextAlignment = TextAlignment.Justify;
			}

			textboxText.Focus();
		}

		private void textboxText_TextChanged(object sender, TextChangedEventArgs e)
		{
			// Marking the event handled stops it from bubbling past this control; HasText is true
			// only when the text contains a non-whitespace character.
			e.Handled = true;
			HasText = !string.IsNullOrWhiteSpace(textboxText.Text);
		}

		#region 格式化文本

		private void buttonBold_Checked(object sender, RoutedEventArgs e)
		{
			textboxText.Focus();
		}

		private void buttonItalic_Checked(object sender, RoutedEventArgs e)
		{
			textboxText.Focus();
		}

		private void buttonUnderline_Checked(object sender, RoutedEventArgs e)
		{
			// Handles both states: checking adds the underline decoration, and unchecking clears
			// all decorations.
			if (buttonUnderline.IsChecked == true)
				textboxText.TextDecorations.Add(TextDecorations.Underline);
			else
				textboxText.TextDecorations.Clear();

			textboxText.Focus();
		}

		private void comboboxSize_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			double dFontSize = 0d;
			// Example: "14" gives a preview size of 16; a value that does not parse falls back to
			// 10, giving 12.
			if (!double.TryParse((comboboxSize.SelectedItem as ComboBoxItem).Content.ToString(), out dFontSize))
				dFontSize = 10d;
			textboxText.FontSize = dFontSize + 2;

			textboxText.Focus();
		}

		private void comboboxColor_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (comboboxColor.SelectedItem != null)
				textboxText.Foreground = (comboboxColor.SelectedItem as ComboBoxItem).Background;
		}
		#endregion
		#endregion internal TextEditor events
	}

}
