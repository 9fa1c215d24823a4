/*
 * Holds the values shared by location-style view models, and copies them between a view model and
 * a state object the caller supplies. Neither method loads or writes storage. The callers do that,
 * which lets LocationViewModelStore and RoomListViewModelStore reuse the same field copying.
 */
using System.Collections.Generic;
using Lantalia.App.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Persistence
{
    public class LocationBaseViewModelState {
        public QuickActionType QuickActionType { get; set; }
        public bool QuickActionIsActive { get; set; }
        public string QuickActionSetUntil { get; set; }
        public string QuickActionText { get; set; }
        public string LocationId { get; set; }
        public bool IsLoading { get; set; }
        public List<ZoneViewModel> Rooms { get; set; }
        public int Index { get; set; }
    }

    public static class LocationBaseViewModelStore
    {
        public static void Restore(LocationBaseViewModel viewModel, LocationBaseViewModelState state) {
            // The state's QuickActionType goes into LocalQuickActionType, and Save reads the same
            // property back, so the value round-trips.
            viewModel.LocalQuickActionType = state.QuickActionType;
            viewModel.QuickActionIsActive = state.QuickActionIsActive;
            viewModel.QuickActionSetUntil = state.QuickActionSetUntil;
            viewModel.QuickActionText = state.QuickActionText;
            viewModel.LocationId = state.LocationId;
            // Rooms is assigned by reference in both directions, so after either call the view
            // model and the state share one list.
            viewModel.Rooms = state.Rooms;
            viewModel.Index = state.Index;
        }

        /// <summary>
        /// Save fills the given state in place and returns nothing, so the caller must pass a
        /// non-null state object.
        /// </summary>
        public static void Save(LocationBaseViewModel viewModel, LocationBaseViewModelState state) {
            state.QuickActionType = viewModel.LocalQuickActionType;
            state.QuickActionIsActive = viewModel.QuickActionIsActive;
            state.QuickActionSetUntil = viewModel.QuickActionSetUntil;
            state.QuickActionText = viewModel.QuickActionText;
            state.LocationId = viewModel.LocationId;
            state.Rooms = viewModel.Rooms;
            state.Index = viewModel.Index;
        }
    }
}
