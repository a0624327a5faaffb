#region Using directives

using DynamixAdmin.Library;

#endregion

namespace DynamixAdmin.Kernel.Entity.Extended
{
	/// <summary>
	/// Structure entity for panel item.
	/// </summary>
	public class PanelItemEntityExt : Aware
	{
		#region   fields.
		string title;
		#endregion

		/// <summary>
		/// Panel item id.
		/// </summary>
		public uint ID
		{
			// A plain auto-property that does not go through UpdateString or UpdateUInt.
			get;
			set;
		}
		/// <summary>
		/// Panel item title.
		/// </summary>
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				// The string must match the property name.
				UpdateString(ref title, value, "Title");
			}
		}
	}
}
