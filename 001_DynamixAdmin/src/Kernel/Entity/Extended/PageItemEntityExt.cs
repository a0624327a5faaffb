#region Using directives

using System.ComponentModel;
using DynamixAdmin.Library;

#endregion

namespace DynamixAdmin.Kernel.Entity.Extended
{
	/// <summary>
	/// Structure entity for page item.
	/// </summary>
	public class PageItemEntityExt : Aware
	{
		#region   fields.
		uint parentID;
		string name;
		string title;
		string description;
		#endregion

		/// <summary>
		/// Page item id.
		/// </summary>
		public uint ID
		{
			// A plain auto-property that bypasses the Aware update helpers used by the other
			// properties.
			get;
			set;
		}
		/// <summary>
		/// Page item parent id.
		/// </summary>
		public uint ParentID
		{
			get
			{
				return parentID;
			}
			set
			{
				// The string must stay equal to the property name when the property is renamed.
				UpdateUInt(ref parentID, value, "ParentID");
			}
		}
		/// <summary>
		/// Page item name.
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				// The name string passed here must match the property name.
				UpdateString(ref name, value, "Name");
			}
		}
		/// <summary>
		/// Page item title.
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

		/// <summary>
		/// Page item description.
		/// </summary>
		public string Description
		{
			get
			{
				return description;
			}
			set
			{
				UpdateString(ref description, value, "Description");
			}
		}
	}
}
