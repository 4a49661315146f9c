/*
 * Shows a window modally, owned by and centred on the given parent, and returns its dialog result.
 */
using System.Windows;

namespace Extensions.SharedComponents
{
	public static class WindowExtensions
	{
		public static bool? ShowDialog(this Window dialog, Window parent)
		{
			dialog.Owner = parent;
			dialog.WindowStartupLocation = WindowStartupLocation.CenterOwner;
			return dialog.ShowDialog();
		}
	}
}
