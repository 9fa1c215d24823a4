/*
 * Re-initialises the room list view model for the room on each newly selected pager page, passing
 * that room's id, name, hot-water flag and quick action. A counter forces a garbage collection on
 * every third selection. The scroll and scroll-state callbacks do nothing.
 */
using System;
using System.Linq;
using AndroidX.ViewPager.Widget;
using Java.Lang;
using Lantalia.App.Core.ViewModels;

public class RoomPageChangeListener : Java.Lang.Object, ViewPager.IOnPageChangeListener
{
    private RoomListViewModel _viewmodel;

    private int _scrollCount;

    public RoomPageChangeListener(RoomListViewModel viewmodel)
    {
        _viewmodel = viewmodel;
            
        // to prevent out of memory
        _scrollCount = 0;
    }

    public void OnPageScrollStateChanged(int p0)
    {
    }

    public void OnPageScrolled(int p0, float p1, int p2)
    {
    }

    public void OnPageSelected(int position)
    {
        // Nothing happens unless the view model and its room list exist.
        if (_viewmodel != null && _viewmodel.Rooms != null && _viewmodel.Rooms.Count >= position)
        {
            _scrollCount++;
            // After every third selection, a full collection runs and the counter starts again.
            if (_scrollCount == 3)
            {
                System.GC.Collect();
                _scrollCount = 0;
            }           

            string zoneId = _viewmodel.Rooms[position].RoomId;
            // The room's name, hot-water flag and quick action are looked up again by the id taken
            // at this position, and then passed to Init with that id.
            _viewmodel.Init(new RoomListViewModel.Parameters()
                            {
                                ZoneId = zoneId,
                                ZoneName = _viewmodel.Rooms.FirstOrDefault(t => t.RoomId == zoneId).RoomName,
                                IsHotWaterCell = _viewmodel.Rooms.FirstOrDefault(t => t.RoomId == zoneId).IsHotWaterCell,
                                QuickAction = _viewmodel.Rooms.FirstOrDefault(t => t.RoomId == zoneId).QuickActionType
                            });
        }
    }
}
