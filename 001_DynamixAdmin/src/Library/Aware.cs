/*
 * A base class for INotifyPropertyChanged. Each Update method takes the caller's backing field by
 * reference, assigns the new value, and raises PropertyChanged with the given name only when the
 * value differs.
 */
using System.ComponentModel;

namespace DynamixAdmin.Library
{
	/// <summary> INotifyPropertyChanged 的实现，要求具有变更通知能力的类，直接调用属性访问器中的 Update 方法即可 </summary>
	public class Aware : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected void NotifyPropertyChanged(string info)
		{
			// Copying the delegate to a local means that a handler removed after the null check
			// cannot make the call fail.
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(info));
			}
		}

		public void UpdateString(ref string source, string value, string propertyName)
		{
			if (value != source)
			{
				source = value;
				NotifyPropertyChanged(propertyName);
			}
		}

		public void UpdateBoolean(ref bool source, bool value, string propertyName)
		{
			if (value != source)
			{
				source = value;
				NotifyPropertyChanged(propertyName);
			}
		}

		public void UpdateInt(ref int source, int value, string propertyName)
		{
			if (value != source)
			{
				source = value;
				NotifyPropertyChanged(propertyName);
			}
		}

		public void UpdateUInt(ref uint source, uint value, string propertyName)
		{
			if (value != source)
			{
				source = value;
				NotifyPropertyChanged(propertyName);
			}
		}
	}
}
