/*
 * A user control with a bindable string Title dependency property, registered once in the static
 * constructor; Title reads as null until a value is set.
 */
using System.Windows;
using System.Windows.Controls;

namespace DynamixAdmin.Controls
{
	public partial class SuperPanel : UserControl
	{
		public static DependencyProperty TitleProperty;
		static SuperPanel()
		{
			TitleProperty = DependencyProperty.Register("Title", typeof(string), typeof(SuperPanel));
		}

		public SuperPanel()
		{
			InitializeComponent();
		}

		public string Title { get { return GetValue(TitleProperty) as string; } set { SetValue(TitleProperty, value); } }
	}
}
