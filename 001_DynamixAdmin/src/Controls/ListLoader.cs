using System;
using System.Windows;

namespace DynamixAdmin.Controls
{
	/// <summary>
	/// Sends the list request of a control, behind its owner's wait window.
	/// </summary>
	internal static class ListLoader
	{
		/// <summary>
		/// On success onLoaded reads the answer; on failure the owner shows the error.
		/// </summary>
		public static void Load(Window owner, string request, Action onLoaded)
		{
			App.ShowWait(owner, () => App.CloseWait(owner));
			App.Communication.PerformAsyncRequest(request, status =>
			{
				App.CloseWait(owner);
				if (status)
					onLoaded();
				else
					App.DisplayError(owner);
			});
		}
	}
}
