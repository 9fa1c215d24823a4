/*
 * Callback that reports a moved item's source and target positions.
 */
using Android.Views;

namespace Lantalia.App.Droid.CustomElements.DragAndDrop
{
	public interface DropListener
	{
		void OnDrop(int from, int to);
	}
}
