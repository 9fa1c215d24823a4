/*
 * Callbacks for an item drag: start, each move with coordinates, and stop.
 */
using Android.Views;
using Android.Widget;

namespace Lantalia.App.Droid.CustomElements.DragAndDrop
{
	public interface DragListener
	{
		void OnStartDrag(View itemView);
		void OnDrag(int x, int y, ListView listView);
		void OnStopDrag(View itemView);
	}
}
