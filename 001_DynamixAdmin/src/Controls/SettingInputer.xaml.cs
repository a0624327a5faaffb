/*
 * A user control with two bindable string dependency properties, a setting's name and a setting's
 * value; the property wrappers read and write through GetValue and SetValue.
 */
using System.Windows;
using System.Windows.Controls;

namespace DynamixAdmin.Controls
{
	public partial class SettingInputer : UserControl
	{
		public static DependencyProperty SettingNameProperty;
		public static DependencyProperty SettingValueProperty;

		/// <summary>
		/// Registers both properties once per type; no metadata is given, so a property that was
		/// never set reads as null.
		/// </summary>
		static SettingInputer()
		{
			SettingNameProperty = DependencyProperty.Register("SettingName", typeof(string), typeof(SettingInputer));
			SettingValueProperty = DependencyProperty.Register("SettingValue", typeof(string), typeof(SettingInputer));
		}

		public SettingInputer()
		{
			InitializeComponent();
		}

		public string SettingName { get { return GetValue(SettingNameProperty) as string; } set { SetValue(SettingNameProperty, value); } }

		public string SettingValue { get { return GetValue(SettingValueProperty) as string; } set { SetValue(SettingValueProperty, value); } }

	}
}
