/*
 * Holds a list of room view-model states and an index as plain settable properties, with no checks
 * between them.
 */
using System;
using System.Collections.Generic;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Core.Services
{
    public class RoomListState
    {
        public List<RoomViewModelState> RoomList { get; set; }
        public int Index { get; set; }

        public RoomListState()
        {
        }
    }
}
