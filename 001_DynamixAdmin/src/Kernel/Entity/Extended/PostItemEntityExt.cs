#region Using directives

using DynamixAdmin.Library;

#endregion

namespace DynamixAdmin.Kernel.Entity.Extended
{
	/// <summary>
	/// Structure entity for post item.
	/// </summary>
	public class PostItemEntityExt : Aware
	{
		#region   fields.
		string name;
		string title;
		#endregion

		/// <summary>
		/// Post item id.
		/// </summary>
		public uint ID
		{
			// A plain auto-property that does not go through the Aware update helpers.
			get;
			set;
		}
		/// <summary>
		/// Post item name.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				// The string passed to UpdateString must stay equal to the property name.
				UpdateString(ref name, value, "Name");
			}
		}
		/// <summary>
		/// Post item title.
		/// </summary>
		public string Title
		{
			get
			{
				return title;
			}
			set
			{
				UpdateString(ref title, value, "Title");
			}
		}
	}
}
