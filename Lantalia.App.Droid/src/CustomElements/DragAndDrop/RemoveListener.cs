/*
 * Callback that receives the index of an item to remove.
 */
using Android.Views;

namespace Lantalia.App.Droid.CustomElements.DragAndDrop
{
	public interface RemoveListener
	{
		void OnRemove(int which);
	}
}
